/*
 * Builds a DBStoredObject holding an AFTER INSERT trigger on KXB_KonXBra. It joins against
 * Inserted so multi-row inserts are handled, deleting KMR_KomunikacjaRekordy rows tagged 'KXB'
 * whose KMR_TabelaID equals any new KXB_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXB_KonXBra_Insert_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_KXB_KonXBra_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = "CREATE TRIGGER AutoTrigger_KXB_KonXBra_Insert_Komunikacja \r\n    ON KXB_KonXBra AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'KXB' AND KMR_TabelaID = KXB_ID\r\n\r\nEND\r\n";
            return result;
        }
        
    }

}
