using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that logs deleted IXR rows in URE_UsunieteRekordy for data
    /// exchange, with URE_CzyWyslane set to 0. Only deleted IDs not already in URE_UsunieteRekordy
    /// are inserted.
    /// </summary>
    public class AutoTrigger_IXR_IspXRoz_Delete_Komunikacja
    {
        /// <summary>
        /// The KMR_KomunikacjaRekordy cleanup sits outside the IF, so it always runs. It matches on
        /// the 'IXR' prefix, not on the full table name used in URE.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject ret = new DBStoredObject()
            {
                _Name = "AutoTrigger_IXR_IspXRoz_Delete_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_IXR_IspXRoz_Delete_Komunikacja 
    ON IXR_IspXRoz AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'IXR_IspXRoz', 
        IXR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'IXR_IspXRoz' and URE_TabelaID = IXR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'IXR' AND KMR_TabelaID = IXR_ID

END
"
            };

            return ret;
        }
    }
}
