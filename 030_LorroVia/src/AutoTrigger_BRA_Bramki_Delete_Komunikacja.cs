using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the AFTER DELETE trigger for BRA_Bramki: it logs deletions in URE_UsunieteRekordy
    /// and removes their 'BRA' KMR markers.
    /// </summary>
    public class AutoTrigger_BRA_Bramki_Delete_Komunikacja
    {
        /// <summary>
        /// The existence check covers the whole deleted set. If any one ID is already logged, no
        /// rows are inserted, including new ones. The unconditional KMR delete still runs, because
        /// the IF governs only the INSERT.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_BRA_Bramki_Delete_Komunikacja";
            o._Typ = DBStoredObjectTypes.Trigger;
            o._Text = @"
CREATE TRIGGER AutoTrigger_BRA_Bramki_Delete_Komunikacja 
    ON BRA_Bramki AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'BRA_Bramki' and URE_TabelaID = BRA_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'BRA_Bramki', 
        BRA_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'BRA' AND KMR_TabelaID = BRA_ID

END
";
            return o;
        }
    }
}
