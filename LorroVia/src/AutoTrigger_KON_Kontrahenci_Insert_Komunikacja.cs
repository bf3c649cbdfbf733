/*
 * Produces a DBStoredObject of type TR whose SQL text creates an AFTER INSERT trigger on
 * KON_Kontrahenci, removing the 'KON' bookkeeping rows in KMR_KomunikacjaRekordy for each inserted
 * KON_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KON_Kontrahenci_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _retVal = new DBStoredObject();
            _retVal._Name = "AutoTrigger_KON_Kontrahenci_Insert_Komunikacja";
            _retVal._Typ = DBStoredObjectTypes.TR;
            // Joining Inserted covers multi-row inserts in one statement, and an insert of zero
            // rows deletes nothing.
            _retVal._Text = "CREATE TRIGGER AutoTrigger_KON_Kontrahenci_Insert_Komunikacja \r\n" +
              "    ON KON_Kontrahenci AFTER INSERT \r\n" +
              "AS\r\n" +
              "BEGIN\r\n" +
              "\r\n" +
             "    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
             "    FROM KMR_KomunikacjaRekordy \r\n" +
             "    JOIN Inserted ON KMR_TabelaNazwa = 'KON' AND KMR_TabelaID = KON_ID\r\n" +
             "\r\n" +
             "END\r\n";
            return _retVal;
        }
    }
}
