/*
 * Builds a DBStoredObject holding an AFTER DELETE trigger on KOA_KontrahenciOperacjeAutomatyczne.
 * The trigger first logs removed KOA_ID values in URE_UsunieteRekordy under the full table name.
 * It then clears matching KMR_KomunikacjaRekordy rows, which use the short prefix 'KOA' instead.
 * The trigger fires once per DELETE statement, even when no rows are removed, so an IF EXISTS
 * guard skips the logging in that case.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            // The same name appears inside the CREATE TRIGGER text below.
            result._Name = "AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. New records
            // start as not sent (0).
            result._Text = "\r\nCREATE TRIGGER AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Delete_Komunikacja \r\n    ON KOA_KontrahenciOperacjeAutomatyczne AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'KOA_KontrahenciOperacjeAutomatyczne', \r\n        KOA_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KOA_KontrahenciOperacjeAutomatyczne' and URE_TabelaID = KOA_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'KOA' AND KMR_TabelaID = KOA_ID\r\n\r\nEND\r\n";
            return result;
        }
        
    }

}
