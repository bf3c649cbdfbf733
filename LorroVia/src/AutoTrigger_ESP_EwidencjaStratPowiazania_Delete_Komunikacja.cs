/*
 * Builds the TR stored object for an AFTER DELETE trigger on ESP_EwidencjaStratPowiazania that
 * queues deleted IDs in URE_UsunieteRekordy and removes their KMR_KomunikacjaRekordy rows.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ESP_EwidencjaStratPowiazania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ESP_EwidencjaStratPowiazania_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // runs either way.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ESP_EwidencjaStratPowiazania_Delete_Komunikacja 
    ON ESP_EwidencjaStratPowiazania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ESP_EwidencjaStratPowiazania', 
        ESP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ESP_EwidencjaStratPowiazania' and URE_TabelaID = ESP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ESP' AND KMR_TabelaID = ESP_ID

END
";
            return dbObj;
        }
    }
}
