namespace LorroVia
{
	/// <summary>
	/// Builds an AFTER DELETE trigger on PRI_PromocjeIlosciowe, so it sees rows already removed.
	/// </summary>
	public class AutoTrigger_PRI_PromocjeIlosciowe_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject dBStoredObject=new TortaDor.DBStoredObject();
			dBStoredObject._Name="AutoTrigger_PRI_PromocjeIlosciowe_Delete_Komunikacja";
			dBStoredObject._Typ=TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Recorded rows
			// start with URE_CzyWyslane set to 0. KMR_KomunikacjaRekordy entries are matched
			// on the short name 'PRI', unlike URE, which uses the full table name.
			dBStoredObject._Text="\r\nCREATE TRIGGER AutoTrigger_PRI_PromocjeIlosciowe_Delete_Komunikacja \r\n    ON PRI_PromocjeIlosciowe AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'PRI_PromocjeIlosciowe', \r\n        PRI_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PRI_PromocjeIlosciowe' and URE_TabelaID = PRI_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'PRI' AND KMR_TabelaID = PRI_ID\r\n\r\nEND\r\n";
			return dBStoredObject;
		}
	}
}
