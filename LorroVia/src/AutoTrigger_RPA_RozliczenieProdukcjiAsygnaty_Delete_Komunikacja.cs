/*
 * Builds the stored-object description of an AFTER DELETE trigger on
 * RPA_RozliczenieProdukcjiAsygnaty that records each deleted RPA_ID in URE_UsunieteRekordy with
 * URE_CzyWyslane set to 0.
 */
namespace LorroVia
{
	public class AutoTrigger_RPA_RozliczenieProdukcjiAsygnaty_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject _so = new TortaDor.DBStoredObject();
			_so._Name="AutoTrigger_RPA_RozliczenieProdukcjiAsygnaty_Delete_Komunikacja";
			_so._Typ=TortaDor.DBStoredObjectTypes.TR;
			// The full table name is stored, and no check against existing URE_UsunieteRekordy
			// rows is made.
			_so._Text="CREATE TRIGGER AutoTrigger_RPA_RozliczenieProdukcjiAsygnaty_Delete_Komunikacja \r\n    ON RPA_RozliczenieProdukcjiAsygnaty AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'RPA_RozliczenieProdukcjiAsygnaty', \r\n        RPA_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return _so;
		}
	}
}
