using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger. It records deleted ZXO_ZabXOpr rows in URE_UsunieteRekordy
    /// as unsent (URE_CzyWyslane 0) and clears their KMR entries. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_ZXO_ZabXOpr_Delete_Komunikacja
    {
        public static  DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            dbTrigger._Name = @"AutoTrigger_ZXO_ZabXOpr_Delete_Komunikacja";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZXO_ZabXOpr_Delete_Komunikacja 
    ON ZXO_ZabXOpr AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXO_ZabXOpr', 
        ZXO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZXO_ZabXOpr' and URE_TabelaID = ZXO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZXO' AND KMR_TabelaID = ZXO_ID

END
";
            return dbTrigger;
        }

    }
}
