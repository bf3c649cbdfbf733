#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    /// <summary>
    /// Supplies the AFTER DELETE trigger that queues deleted LOK_Lokale ids for sync and drops
    /// their KMR entries.
    /// </summary>
    public class AutoTrigger_LOK_Lokale_Delete_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LOK_Lokale_Delete_Komunikacja";
			retVal._Typ = DBStoredObjectTypes.TR;
			// New URE rows get URE_CzyWyslane = 0. Only deleted IDs not already in
			// URE_UsunieteRekordy are inserted. The KMR cleanup runs regardless and matches on
			// prefix 'LOK'.
			retVal._Text = ("\r\nCREATE TRIGGER AutoTrigger_LOK_Lokale_Delete_Komunikacja \r\n    ON LOK_Lokale AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'LOK_Lokale\', \r\n        LOK_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = \'LOK_Lokale\' and URE_TabelaID = LOK_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = \'LOK\' AND KMR_TabelaID = LOK_ID\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
