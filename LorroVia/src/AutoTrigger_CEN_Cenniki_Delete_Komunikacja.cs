using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger. Only deleted IDs not already in URE_UsunieteRekordy are
    /// inserted. Whether or not that happens, sync markers in KMR_KomunikacjaRekordy tagged 'CEN'
    /// are then removed for the deleted ids.
    /// </summary>
    public class AutoTrigger_CEN_Cenniki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_CEN_Cenniki_Delete_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CEN_Cenniki_Delete_Komunikacja 
    ON CEN_Cenniki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CEN_Cenniki', 
        CEN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'CEN_Cenniki' and URE_TabelaID = CEN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID = CEN_ID

END
";
            return dBStoredObject;
        }
    }
}
