/*
 * Builds the descriptor for an AFTER DELETE trigger on SKD_SkanyDokumentow. The trigger's SQL logs
 * each deleted row in URE_UsunieteRekordy.
 */
namespace LorroVia
{
    using System.Windows.Forms;
    using TortaDor;

    /// <summary>
    /// Trigger po usunieciu rekordow w tabeli SKD_SkanyDokumentow. Zapisuje usuniete rekordy w tabeli URE_UsunieteRekordy
    /// </summary>
    public class AutoTrigger_SKD_SkanyDokumentow_Delete_Komunikacja
    {
        /// <summary>
        /// For every row in Deleted, one URE row is written with SKD_ID and URE_CzyWyslane 0, so a
        /// multi-row delete logs all of its IDs at once.
        /// </summary>
        private const string strSql = @"
CREATE TRIGGER AutoTrigger_SKD_SkanyDokumentow_Delete_Komunikacja 
    ON SKD_SkanyDokumentow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SKD_SkanyDokumentow', 
        SKD_ID, 
        0 
    FROM Deleted 

END
";



        /// <summary>
        /// Returns a new descriptor on each call, with the CREATE TRIGGER script as _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_SKD_SkanyDokumentow_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = strSql;

            return obj;
        }

    }

}
