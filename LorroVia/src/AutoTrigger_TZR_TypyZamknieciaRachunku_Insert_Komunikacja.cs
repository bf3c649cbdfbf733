/*
 * Returns a new description whose name and SQL text define an AFTER INSERT trigger on
 * TZR_TypyZamknieciaRachunku.
 */
namespace LorroVia
{
    public class AutoTrigger_TZR_TypyZamknieciaRachunku_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_TZR_TypyZamknieciaRachunku_Insert_Komunikacja";
            triggerStoredObject._Typ =
            TortaDor.DBStoredObjectTypes.TR;


            triggerStoredObject._Text = "CREATE TRIGGER AutoTrigger_TZR_TypyZamknieciaRachunku_Insert_Komunikacja " +
"\r\n    ON TZR_TypyZamknieciaRachunku AFTER INSERT " +
"\r\nAS" +
"\r\nBEGIN" +
"\r\n" +
"\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) " +
"\r\n    FROM KMR_KomunikacjaRekordy " +
"\r\n    JOIN Inserted ON KMR_TabelaNazwa = 'TZR' AND KMR_TabelaID = TZR_ID" +
"\r\n" +
"\r\nEND" +
"\r\n";
            return triggerStoredObject;
        }
    }
}
