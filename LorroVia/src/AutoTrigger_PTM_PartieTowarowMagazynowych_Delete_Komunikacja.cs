/*
 * Builds the stored-object definition of an AFTER DELETE trigger that queues the PTM_ID of each
 * deleted PTM_PartieTowarowMagazynowych row in URE_UsunieteRekordy, marked as unsent.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PTM_PartieTowarowMagazynowych_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PTM_PartieTowarowMagazynowych_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // The INSERT works on the whole Deleted set, so a multi-row delete queues one row per
            // id and an empty delete queues none.
            obj._Text = "CREATE TRIGGER AutoTrigger_PTM_PartieTowarowMagazynowych_Delete_Komunikacja \r\n    ON dbo.PTM_PartieTowarowMagazynowych AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'PTM_PartieTowarowMagazynowych', \r\n        PTM_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return obj;
        }
    }
}
