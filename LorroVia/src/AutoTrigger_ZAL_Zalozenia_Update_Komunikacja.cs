/*
 * Returns a new description whose name and SQL text define an AFTER UPDATE trigger on
 * ZAL_Zalozenia.
 */
namespace LorroVia
{
    public class AutoTrigger_ZAL_Zalozenia_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_ZAL_Zalozenia_Update_Komunikacja";
            triggerStoredObject._Typ = 
            TortaDor.DBStoredObjectTypes.TR;


            triggerStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_ZAL_Zalozenia_Update_Komunikacja " +
"\r\n    ON ZAL_Zalozenia AFTER UPDATE " +
"\r\nAS" +
"\r\nBEGIN" +
"\r\n" +
"\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) " +
"\r\n    FROM KMR_KomunikacjaRekordy " +
"\r\n    JOIN Inserted ON KMR_TabelaNazwa = 'ZAL' AND KMR_TabelaID = ZAL_ID" +
"\r\n" +
"\r\nEND" +
"\r\n";
            return triggerStoredObject;
        }
    }
}
