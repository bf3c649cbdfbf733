/*
 * Builds the stored-object definition of an AFTER DELETE trigger on
 * dbo.DSY_DokumentySprzedazyDowozy that records removed rows in URE_UsunieteRekordy.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DSY_DokumentySprzedazyDowozy_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_DSY_DokumentySprzedazyDowozy_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // For each row in Deleted, one log row is inserted with the table name, its DSY_ID and
            // URE_CzyWyslane 0. A statement that deletes nothing inserts nothing.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_DSY_DokumentySprzedazyDowozy_Delete_Komunikacja \r\n    ON dbo.DSY_DokumentySprzedazyDowozy AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'DSY_DokumentySprzedazyDowozy', \r\n        DSY_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
