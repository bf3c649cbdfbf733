/*
 * Wraps the text of an AFTER DELETE trigger on OKL_OpoznienieKolejnosci in a DBStoredObject. For
 * each deleted OKL_ID, the trigger queues an entry in URE_UsunieteRekordy with URE_CzyWyslane 0,
 * keyed by the full table name. It then removes the KMR_KomunikacjaRekordy rows keyed by the short
 * name 'OKL' and the same ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OKL_OpoznienieKolejnosci_Delete_Komunikacja
    {
        /// <summary>
        /// Builds a new object on each call. _Name must match the name in the CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_OKL_OpoznienieKolejnosci_Delete_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The existence check guards only the INSERT, so the KMR_KomunikacjaRekordy cleanup
            // always runs. Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            dBStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_OKL_OpoznienieKolejnosci_Delete_Komunikacja 
    ON OKL_OpoznienieKolejnosci AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OKL_OpoznienieKolejnosci', 
        OKL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OKL_OpoznienieKolejnosci' and URE_TabelaID = OKL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OKL' AND KMR_TabelaID = OKL_ID

END
";
            return dBStoredObject;
        }
    }
}
