/*
 * Builds an AFTER UPDATE trigger on dbo.SXL_SspXFel that deletes the KMR_KomunikacjaRekordy rows
 * tagged 'SXL' for each updated row. It joins Inserted, so if an update changes SXL_ID itself,
 * only the entries under the new ID are removed.
 */
namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    public class AutoTrigger_SXL_SspXFel_Update_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_SXL_SspXFel_Update_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			ret._Text = "CREATE TRIGGER AutoTrigger_SXL_SspXFel_Update_Komunikacja \r\n    ON dbo.SXL_SspXFel AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXL' AND KMR_TabelaID = SXL_ID\r\n\r\nEND\r\n";
			return ret;
		}
    }
}
