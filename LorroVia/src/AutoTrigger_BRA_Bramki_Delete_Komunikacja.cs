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
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The unconditional KMR
        /// delete still runs, because the IF governs only the INSERT.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_BRA_Bramki_Delete_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            o._Text = @"
CREATE TRIGGER AutoTrigger_BRA_Bramki_Delete_Komunikacja 
    ON BRA_Bramki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'BRA_Bramki', 
        BRA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'BRA_Bramki' and URE_TabelaID = BRA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'BRA' AND KMR_TabelaID = BRA_ID

END
";
            return o;
        }
    }
}
