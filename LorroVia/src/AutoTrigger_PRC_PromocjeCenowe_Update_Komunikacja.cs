/*
 * Builds a DBStoredObject for an AFTER UPDATE trigger on PRC_PromocjeCenowe. The trigger joins
 * Inserted, which holds the new row values, so it deletes the 'PRC' rows in KMR_KomunikacjaRekordy
 * that match each PRC_ID as it stands after the update.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PRC_PromocjeCenowe_Update_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_PRC_PromocjeCenowe_Update_Komunikacja";
			SO._Typ =         DBStoredObjectTypes.TR;
			SO._Text = @"
CREATE TRIGGER AutoTrigger_PRC_PromocjeCenowe_Update_Komunikacja 
    ON PRC_PromocjeCenowe AFTER UPDATE 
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
