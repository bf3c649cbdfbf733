/*
 * Builds the descriptor for an AFTER INSERT trigger on dbo.SGL_StronyGalerie. The descriptor has
 * the trigger's name, type TR and SQL text. For each inserted row, the trigger deletes the
 * KMR_KomunikacjaRekordy entries tagged 'SGL' with that row's SGL_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_SGL_StronyGalerie_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SGL_StronyGalerie_Insert_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join handles multi-row inserts. For example, inserting SGL_ID 7 and 8 removes
            // KMR rows ('SGL', 7) and ('SGL', 8), and an insert of no rows deletes nothing.
            o._Text = "CREATE TRIGGER AutoTrigger_SGL_StronyGalerie_Insert_Komunikacja \r\n    ON dbo.SGL_StronyGalerie AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SGL' AND KMR_TabelaID = SGL_ID\r\n\r\nEND\r\n";
            return o;
        }
    }
}
