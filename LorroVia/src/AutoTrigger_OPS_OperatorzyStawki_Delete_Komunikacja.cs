using TortaDor;

namespace LorroVia
{
    // OPS_OperatorzyStawki
    public class AutoTrigger_OPS_OperatorzyStawki_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger that records deleted OPS_OperatorzyStawki IDs in
        /// URE_UsunieteRekordy so branches can be synchronised.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_OPS_OperatorzyStawki_Delete_Komunikacja";
            obj._Typ         = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are
            // matched by the short code 'OPS', not the full table name used in URE.
            obj._Text        = @"
CREATE TRIGGER AutoTrigger_OPS_OperatorzyStawki_Delete_Komunikacja 
    ON OPS_OperatorzyStawki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OPS_OperatorzyStawki', 
        OPS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OPS_OperatorzyStawki' and URE_TabelaID = OPS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OPS' AND KMR_TabelaID = OPS_ID

END
";
            return obj;
        }
    }
}
