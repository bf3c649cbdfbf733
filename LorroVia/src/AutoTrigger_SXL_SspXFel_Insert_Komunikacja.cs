/*
 * Builds an AFTER INSERT trigger on dbo.SXL_SspXFel that deletes the KMR_KomunikacjaRekordy rows
 * tagged 'SXL' whose KMR_TabelaID equals an inserted SXL_ID; for example, inserting IDs 5 and 9
 * removes the 'SXL' entries for 5 and 9.
 */
namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    public class AutoTrigger_SXL_SspXFel_Insert_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_SXL_SspXFel_Insert_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			ret._Text = "CREATE TRIGGER AutoTrigger_SXL_SspXFel_Insert_Komunikacja \r\n    ON dbo.SXL_SspXFel AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXL' AND KMR_TabelaID = SXL_ID\r\n\r\nEND\r\n";
			return ret;
		}
    }
}
