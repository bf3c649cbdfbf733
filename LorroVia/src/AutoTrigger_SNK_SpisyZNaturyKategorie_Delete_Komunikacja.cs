/*
 * Builds the descriptor for an AFTER DELETE trigger on SNK_SpisyZNaturyKategorie, with the
 * trigger's name, type TR and SQL text. The trigger records each deleted SNK_ID in
 * URE_UsunieteRekordy.
 */
namespace LorroVia
{
    public class AutoTrigger_SNK_SpisyZNaturyKategorie_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SNK_SpisyZNaturyKategorie_Delete_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger adds one URE row per deleted row, with URE_CzyWyslane set to 0. For
            // example, deleting SNK_ID 4 and 5 adds two rows. The SQL does not skip ids already
            // present in URE_UsunieteRekordy.
            o._Text = "\r\nCREATE TRIGGER AutoTrigger_SNK_SpisyZNaturyKategorie_Delete_Komunikacja \r\n    ON SNK_SpisyZNaturyKategorie AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SNK_SpisyZNaturyKategorie', \r\n        SNK_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return o;
        }
    }
}
