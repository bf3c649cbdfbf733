using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Supplies the AFTER DELETE trigger on PUO_PulpityObiekty, which queues deleted IDs in
	/// URE_UsunieteRekordy for branch synchronisation.
	/// </summary>
	public class AutoTrigger_PUO_PulpityObiekty_Delete_Komunikacja
{
public static DBStoredObject CreateStoredObject()
{
    DBStoredObject so = new DBStoredObject();
    so._Name = "AutoTrigger_PUO_PulpityObiekty_Delete_Komunikacja";
    so._Typ = DBStoredObjectTypes.TR;
    // Only deleted IDs not already queued are inserted.
    // URE_CzyWyslane = 0 marks a row as not yet sent. The KMR rows use the short name 'PUO', not
    // the full table name.
    so._Text = "CREATE TRIGGER AutoTrigger_PUO_PulpityObiekty_Delete_Komunikacja " +
"\r\n    ON dbo.PUO_PulpityObiekty AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
"        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT " +
"\r\n        \'PUO_PulpityObiekty\', \r\n        PUO_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = \'PUO_PulpityObiekty\' and URE_TabelaID = PUO_ID) \r" +
"\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r" +
"\n    JOIN DELETED ON KMR_TabelaNazwa = \'PUO\' AND KMR_TabelaID = PUO_ID\r\n\r\nEND\r\n";
    return so;
}
}
}
