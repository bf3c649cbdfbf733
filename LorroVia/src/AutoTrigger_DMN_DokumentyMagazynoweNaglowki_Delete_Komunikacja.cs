/*
 * Builds a DBStoredObject with the TR type whose text creates an AFTER DELETE trigger on
 * DMN_DokumentyMagazynoweNaglowki.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_DMN_DokumentyMagazynoweNaglowki_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dBStoredObject = new DBStoredObject();
			dBStoredObject._Name = "AutoTrigger_DMN_DokumentyMagazynoweNaglowki_Delete_Komunikacja";
			dBStoredObject._Typ = DBStoredObjectTypes.TR;
			// For each deleted row, one URE_UsunieteRekordy row is inserted with the full table
			// name, DMN_ID and URE_CzyWyslane 0. Deleting three rows therefore adds three entries.
			dBStoredObject._Text = "CREATE TRIGGER AutoTrigger_DMN_DokumentyMagazynoweNaglowki_Delete_Komunikacja \r\n    ON DMN_DokumentyMagazynoweNaglowki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'DMN_DokumentyMagazynoweNaglowki', \r\n        DMN_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return dBStoredObject;
		}
	}
}
