/*
 * Builds the descriptor for an AFTER DELETE trigger on SNN_SpisyZNaturyNaglowki, with the
 * trigger's name, type TR and SQL text. For every deleted row, the trigger inserts into
 * URE_UsunieteRekordy the table name and SNN_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_SNN_SpisyZNaturyNaglowki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SNN_SpisyZNaturyNaglowki_Delete_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each inserted URE row gets URE_CzyWyslane = 0. The SQL has no check for existing
            // entries, so deleting SNN_ID 12 adds a row for 12 even if one is already there.
            o._Text = "CREATE TRIGGER AutoTrigger_SNN_SpisyZNaturyNaglowki_Delete_Komunikacja \r\n    ON SNN_SpisyZNaturyNaglowki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SNN_SpisyZNaturyNaglowki', \r\n        SNN_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return o;
        }
    }
}
