/*
 * Builds the stored-object definition of an AFTER DELETE trigger on
 * DSG_DokumentySprzedazyGrupowanieRachunkow that logs removed rows in URE_UsunieteRekordy.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DSG_DokumentySprzedazyGrupowanieRachunkow_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_DSG_DokumentySprzedazyGrupowanieRachunkow_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Each deleted row adds one URE row holding the table name, its DSG_ID and
            // URE_CzyWyslane 0. Deleting three rows adds three rows, with no check for IDs already
            // logged.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_DSG_DokumentySprzedazyGrupowanieRachunkow_Delete_Komunikacja \r\n    ON DSG_DokumentySprzedazyGrupowanieRachunkow AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'DSG_DokumentySprzedazyGrupowanieRachunkow', \r\n        DSG_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
