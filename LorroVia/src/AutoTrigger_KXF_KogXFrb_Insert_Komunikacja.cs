/*
 * Builds the definition of an AFTER INSERT trigger on KXF_KogXFrb that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KXF' whose KMR_TabelaID equals a newly inserted KXF_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXF_KogXFrb_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KXF_KogXFrb_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // KMR rows are matched by the prefix 'KXF', not by the full table name.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_KXF_KogXFrb_Insert_Komunikacja 
    ON KXF_KogXFrb AFTER INSERT 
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
