/*
 * Builds a trigger-type stored object whose SQL, after a delete on BIL_Bilety, writes each removed
 * BIL_ID into URE_UsunieteRekordy with the table name and URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_BIL_Bilety_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _ReturnValue = new DBStoredObject();
            _ReturnValue._Name = "AutoTrigger_BIL_Bilety_Delete_Komunikacja";
            _ReturnValue._Typ = DBStoredObjectTypes.TR;
            // The SELECT reads the Deleted pseudo-table, so a multi-row DELETE logs one row per
            // removed ticket.
            _ReturnValue._Text = "CREATE TRIGGER AutoTrigger_BIL_Bilety_Delete_Komunikacja \r\n    ON BIL_Bilety AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'BIL_Bilety\', \r\n        BIL_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return _ReturnValue;
        }
    }
}
