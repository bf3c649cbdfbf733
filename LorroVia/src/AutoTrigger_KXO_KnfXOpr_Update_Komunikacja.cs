/*
 * Builds an AFTER UPDATE trigger definition on KXO_KnfXOpr that deletes the KMR_KomunikacjaRekordy
 * rows tagged 'KXO' for updated rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    //144. Konfiguracja dla operatorów
    public class AutoTrigger_KXO_KnfXOpr_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KXO_KnfXOpr_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the new values, so a changed KXO_ID clears the entry under the new
            // ID, not the one under the old ID.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KXO_KnfXOpr_Update_Komunikacja 
    ON KXO_KnfXOpr AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXO' AND KMR_TabelaID = KXO_ID

END
";

            return dbStoredObject;
        }
    }
}
