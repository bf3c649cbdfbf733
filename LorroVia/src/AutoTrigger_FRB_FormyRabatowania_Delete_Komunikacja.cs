using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AFTER DELETE trigger that records each deleted FRB_FormyRabatowania ID in
    /// URE_UsunieteRekordy with URE_CzyWyslane = 0, then drops the matching 'FRB' queue rows from
    /// KMR_KomunikacjaRekordy. The IF NOT EXISTS covers only the INSERT. Only deleted IDs not
    /// already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_FRB_FormyRabatowania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_FRB_FormyRabatowania_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_FRB_FormyRabatowania_Delete_Komunikacja 
    ON FRB_FormyRabatowania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FRB_FormyRabatowania', 
        FRB_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'FRB_FormyRabatowania' and URE_TabelaID = FRB_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID = FRB_ID

END
";

            return dbStoredObject;
        }
    }
}
