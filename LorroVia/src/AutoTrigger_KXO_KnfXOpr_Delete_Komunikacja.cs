using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for KXO_KnfXOpr. Deleted IDs are queued in
    /// URE_UsunieteRekordy with URE_CzyWyslane 0 so the deletions reach other sites. The matching
    /// KMR_KomunikacjaRekordy rows are then removed. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_KXO_KnfXOpr_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_KXO_KnfXOpr_Delete_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            o._Text = @"
CREATE TRIGGER AutoTrigger_KXO_KnfXOpr_Delete_Komunikacja 
    ON KXO_KnfXOpr AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KXO_KnfXOpr', 
        KXO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KXO_KnfXOpr' and URE_TabelaID = KXO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KXO' AND KMR_TabelaID = KXO_ID

END
";
            return o;
        }
    }
}
