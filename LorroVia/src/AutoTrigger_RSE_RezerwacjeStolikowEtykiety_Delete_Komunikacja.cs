namespace LorroVia
{
	/// <summary>
	/// Builds the AFTER DELETE trigger that queues deleted RSE rows for synchronisation. Only
	/// deleted IDs not already in URE_UsunieteRekordy are inserted. Pending KMR_KomunikacjaRekordy
	/// entries under the short name 'RSE' are removed for every deleted row.
	/// </summary>
	public class AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject _so = new TortaDor.DBStoredObject();
			_so._Name="AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Delete_Komunikacja";
			_so._Typ=TortaDor.DBStoredObjectTypes.TR;
			_so._Text="\r\nCREATE TRIGGER AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Delete_Komunikacja \r\n    ON RSE_RezerwacjeStolikowEtykiety AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'RSE_RezerwacjeStolikowEtykiety', \r\n        RSE_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RSE_RezerwacjeStolikowEtykiety' and URE_TabelaID = RSE_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'RSE' AND KMR_TabelaID = RSE_ID\r\n\r\nEND\r\n";
			return _so;
		}
	}
}
