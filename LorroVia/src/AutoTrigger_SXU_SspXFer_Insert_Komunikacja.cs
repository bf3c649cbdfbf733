/*
 * Builds an AFTER INSERT trigger on SXU_SspXFer that deletes the KMR_KomunikacjaRekordy rows
 * tagged 'SXU' matching any inserted SXU_ID. A multi-row insert clears all matches in one join,
 * and an insert that matches none deletes nothing.
 */
namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    public class AutoTrigger_SXU_SspXFer_Insert_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_SXU_SspXFer_Insert_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			ret._Text = "CREATE TRIGGER AutoTrigger_SXU_SspXFer_Insert_Komunikacja \r\n    ON SXU_SspXFer AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXU' AND KMR_TabelaID = SXU_ID\r\n\r\nEND\r\n";
			return ret;
		}
    }
}
