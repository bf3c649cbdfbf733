/*
 * Builds the descriptor for an AFTER UPDATE trigger on dbo.SGL_StronyGalerie, with the trigger's
 * name, type TR and SQL text. For each updated row, the trigger deletes the KMR_KomunikacjaRekordy
 * entries tagged 'SGL' with that row's SGL_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_SGL_StronyGalerie_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SGL_StronyGalerie_Update_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger joins on Inserted, which holds the values after the update. If an update
            // changes SGL_ID from 3 to 9, the KMR row ('SGL', 9) is cleared, not ('SGL', 3).
            o._Text = "CREATE TRIGGER AutoTrigger_SGL_StronyGalerie_Update_Komunikacja \r\n    ON dbo.SGL_StronyGalerie AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SGL' AND KMR_TabelaID = SGL_ID\r\n\r\nEND\r\n";
            return o;
        }
    }
}
