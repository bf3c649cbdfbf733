/*
 * Produces a DBStoredObject of type TR whose SQL text creates an AFTER UPDATE trigger on
 * KON_Kontrahenci, removing the matching 'KON' rows from KMR_KomunikacjaRekordy for updated rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KON_Kontrahenci_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _retVal = new DBStoredObject();
            _retVal._Name = "AutoTrigger_KON_Kontrahenci_Update_Komunikacja";
            _retVal._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the rows as they are after the update, so a row whose KON_ID changed
            // is matched by its new value, not the old one.
            _retVal._Text =
              "\r\n" +
             "CREATE TRIGGER AutoTrigger_KON_Kontrahenci_Update_Komunikacja \r\n" +
             "    ON KON_Kontrahenci AFTER UPDATE \r\n" +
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
