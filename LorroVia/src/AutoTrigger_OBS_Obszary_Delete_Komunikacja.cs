using System.Data.SqlClient;

using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for OBS_Obszary that logs deletions and removes any pending
    /// KMR entries for the deleted rows.
    /// </summary>
    public class AutoTrigger_OBS_Obszary_Delete_Komunikacja
    {
        #region Definicja procedury: OBS_Obszary_Delete_Komunikacja_AutoTrigger

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_OBS_Obszary_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. With no braces,
            // only the INSERT depends on the IF; the KMR delete always runs. KMR matches on
            // 'OBS', while URE uses 'OBS_Obszary'.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OBS_Obszary_Delete_Komunikacja 
    ON OBS_Obszary AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OBS_Obszary', 
        OBS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OBS_Obszary' and URE_TabelaID = OBS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OBS' AND KMR_TabelaID = OBS_ID

END
";

            return dbObj;
        }


        #endregion

    }
}
