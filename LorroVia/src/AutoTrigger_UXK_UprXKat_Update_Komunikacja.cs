/*
 * Returns a new description whose name and SQL text define an AFTER UPDATE trigger on UXK_UprXKat.
 */
namespace LorroVia
{
    public class AutoTrigger_UXK_UprXKat_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_UXK_UprXKat_Update_Komunikacja";
            triggerStoredObject._Typ = 
            TortaDor.DBStoredObjectTypes.TR;


            triggerStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_UXK_UprXKat_Update_Komunikacja " +
"\r\n    ON UXK_UprXKat AFTER UPDATE " +
"\r\nAS" +
"\r\nBEGIN" +
"\r\n" +
"\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) " +
"\r\n    FROM KMR_KomunikacjaRekordy " +
"\r\n    JOIN Inserted ON KMR_TabelaNazwa = 'UXK' AND KMR_TabelaID = UXK_ID" +
"\r\n" +
"\r\nEND" +
"\r\n";
            return triggerStoredObject;
        }
    }
}
