/*
 * Builds an AFTER UPDATE trigger definition on KXF_KogXFrb that removes the KMR_KomunikacjaRekordy
 * rows tagged 'KXF' for updated rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXF_KogXFrb_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KXF_KogXFrb_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the values after the update, so if KXF_ID itself changes, the KMR row
            // under the new ID is removed, not the one under the old ID.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KXF_KogXFrb_Update_Komunikacja 
    ON KXF_KogXFrb AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXF' AND KMR_TabelaID = KXF_ID

END
";

            return dbStoredObject;
        }
    }
}
