/*
 * Describes an AFTER INSERT trigger on SSS_StanowiskaSprzedazyStruktura whose SQL removes
 * KMR_KomunikacjaRekordy rows keyed by the short name 'SSS' and each inserted SSS_ID.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Insert_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The text starts with a line break, and this trigger records nothing in
			// URE_UsunieteRekordy; it only clears KMR rows.
			dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Insert_Komunikacja \r\n    ON SSS_StanowiskaSprzedazyStruktura AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SSS' AND KMR_TabelaID = SSS_ID\r\n\r\nEND\r\n";
			return dbObj;
		}
	}
}
