using TortaDor;

namespace LorroVia
    {
    /// <summary>
    /// AFTER DELETE trigger. It records deleted FXK rows in URE_UsunieteRekordy and drops their
    /// KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_FXK_FrbXKat_Delete_Komunikacja
        {
        public static DBStoredObject CreateStoredObject()
            {
            DBStoredObject result = new DBStoredObject();
            result._Name = @"AutoTrigger_FXK_FrbXKat_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // The IF guards only the URE insert. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted. The KMR delete always runs and uses the short key
            // 'FXK', not the full table name.
            result._Text = 
@"
CREATE TRIGGER AutoTrigger_FXK_FrbXKat_Delete_Komunikacja 
    ON FXK_FrbXKat AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FXK_FrbXKat', 
        FXK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'FXK_FrbXKat' and URE_TabelaID = FXK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'FXK' AND KMR_TabelaID = FXK_ID

END
";
            return result;
            }
        }
    }
