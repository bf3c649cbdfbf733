/*
 * Builds the definition of an AFTER INSERT trigger on KXO_KnfXOpr that deletes the
 * KMR_KomunikacjaRekordy entries tagged 'KXO' that match each inserted KXO_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    //144. Konfiguracja dla operatorów
    public class AutoTrigger_KXO_KnfXOpr_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KXO_KnfXOpr_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Matching uses the prefix 'KXO', and inserted IDs that have no KMR entry leave that
            // table unchanged.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_KXO_KnfXOpr_Insert_Komunikacja 
    ON KXO_KnfXOpr AFTER INSERT 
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
