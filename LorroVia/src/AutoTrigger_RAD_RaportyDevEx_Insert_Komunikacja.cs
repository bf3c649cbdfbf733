/*
 * Defines an AFTER INSERT trigger on RAD_RaportyDevEx that deletes KMR_KomunikacjaRekordy rows
 * tagged 'RAD' whose KMR_TabelaID matches an inserted RAD_ID.
 */
using System.Data.SqlClient;

namespace LorroVia
{
    public class AutoTrigger_RAD_RaportyDevEx_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
dbStoredObject._Name = "AutoTrigger_RAD_RaportyDevEx_Insert_Komunikacja";
dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
// One set-based DELETE covers multi-row inserts; inserted rows without matching entries delete
// nothing.
dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_RAD_RaportyDevEx_Insert_Komunikacja 
    ON RAD_RaportyDevEx AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RAD' AND KMR_TabelaID = RAD_ID

END
";
            return dbStoredObject;
        }
    }
}
