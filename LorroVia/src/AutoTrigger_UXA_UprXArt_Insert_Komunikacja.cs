/*
 * Builds a descriptor for an AFTER INSERT trigger on UXA_UprXArt. For every inserted row, it
 * deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'UXA' and whose KMR_TabelaID
 * equals that row's UXA_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UXA_UprXArt_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_UXA_UprXArt_Insert_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            so._Text = 
@"CREATE TRIGGER AutoTrigger_UXA_UprXArt_Insert_Komunikacja 
    ON UXA_UprXArt AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UXA' AND KMR_TabelaID = UXA_ID

END
";
            return so;
        }

    }

}
