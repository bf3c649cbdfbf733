/*
 * Defines an AFTER DELETE trigger on dbo.TKN_TurnusyKolonijneNaglowki that writes one
 * URE_UsunieteRekordy row per deleted row.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_TKN_TurnusyKolonijneNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_TKN_TurnusyKolonijneNaglowki_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each row gets the table name, the TKN_ID and URE_CzyWyslane 0. Nothing checks for an
            // existing entry, and a delete of no rows inserts nothing.
            obj._Text = "CREATE TRIGGER AutoTrigger_TKN_TurnusyKolonijneNaglowki_Delete_Komunikacja \r\n    ON dbo.TKN_TurnusyKolonijneNaglowki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'TKN_TurnusyKolonijneNaglowki\', \r\n        TKN_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return obj;
        }
    }
}
