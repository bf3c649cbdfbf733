/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on PRC_PromocjeCenowe. The trigger deletes
 * the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'PRC' and whose KMR_TabelaID equals an
 * inserted PRC_ID, and it leaves the inserted rows unchanged.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PRC_PromocjeCenowe_Insert_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_PRC_PromocjeCenowe_Insert_Komunikacja";
			SO._Typ =         DBStoredObjectTypes.TR;
			SO._Text = @"
CREATE TRIGGER AutoTrigger_PRC_PromocjeCenowe_Insert_Komunikacja 
    ON PRC_PromocjeCenowe AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRC' AND KMR_TabelaID = PRC_ID

END
";
			return SO;
		}
    }
}
