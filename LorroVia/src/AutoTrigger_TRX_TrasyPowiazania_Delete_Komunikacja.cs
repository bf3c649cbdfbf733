using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger on TRX_TrasyPowiazania. It queues the deleted IDs in
    /// URE_UsunieteRekordy as unsent, with CzyWyslane 0. It then removes their KMR rows, tagged
    /// 'TRX'. Only deleted IDs not already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_TRX_TrasyPowiazania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_TRX_TrasyPowiazania_Delete_Komunikacja";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            triggerobject._Text =
@"
CREATE TRIGGER AutoTrigger_TRX_TrasyPowiazania_Delete_Komunikacja 
    ON TRX_TrasyPowiazania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TRX_TrasyPowiazania', 
        TRX_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TRX_TrasyPowiazania' and URE_TabelaID = TRX_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TRX' AND KMR_TabelaID = TRX_ID

END
";
            return triggerobject;
        }
    }
}
