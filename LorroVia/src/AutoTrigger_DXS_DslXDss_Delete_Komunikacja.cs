/*
 * Builds a stored-object record holding the SQL text of an AFTER DELETE trigger that logs each row
 * deleted from DXS_DslXDss, by its DXS_ID, into URE_UsunieteRekordy with URE_CzyWyslane set to 0.
 */
namespace LorroVia
{
    public class AutoTrigger_DXS_DslXDss_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var trigger = new TortaDor.DBStoredObject();
            trigger._Name = "AutoTrigger_DXS_DslXDss_Delete_Komunikacja";
            trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Selecting from the Deleted pseudo-table means one statement deleting many rows
            // writes one log row per deleted row.
            trigger._Text = "CREATE TRIGGER AutoTrigger_DXS_DslXDss_Delete_Komunikacja \r\n    ON DXS_DslXDss AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'DXS_DslXDss\', \r\n        DXS_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return trigger;
        }
    }
}
