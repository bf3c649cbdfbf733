/*
 * Builds the descriptor for an AFTER DELETE trigger on RPS_RozliczenieProdukcjiSprzedaz that
 * copies the ID of every deleted row into URE_UsunieteRekordy, together with the table name and
 * URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RPS_RozliczenieProdukcjiSprzedaz_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RPS_RozliczenieProdukcjiSprzedaz_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // A single INSERT ... SELECT over Deleted covers multi-row deletes, so deleting three
            // rows adds three URE_UsunieteRekordy records.
            dbStoredObject._Text = "CREATE TRIGGER AutoTrigger_RPS_RozliczenieProdukcjiSprzedaz_Delete_Komunikacja \r\n    ON RPS_RozliczenieProdukcjiSprzedaz AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'RPS_RozliczenieProdukcjiSprzedaz', \r\n        RPS_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return dbStoredObject;
        }
    }
}
