/*
 * Builds the descriptor for an AFTER UPDATE trigger on SSG_StanowiskaSprzedazyGrupy, with the
 * trigger's name, type TR and SQL text. For each updated row, the trigger deletes the
 * KMR_KomunikacjaRekordy entries tagged 'SSG' with that row's SSG_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Update_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger matches rows through Inserted, so it uses the SSG_ID values after the
            // update. For example, updating rows 2 and 6 clears KMR rows ('SSG', 2) and ('SSG',
            // 6).
            o._Text = "\r\nCREATE TRIGGER AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Update_Komunikacja \r\n    ON SSG_StanowiskaSprzedazyGrupy AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID = SSG_ID\r\n\r\nEND\r\n";
            return o;
        }
    }
}
