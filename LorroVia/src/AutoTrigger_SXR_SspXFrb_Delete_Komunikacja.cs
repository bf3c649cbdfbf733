namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// AFTER DELETE trigger that records deleted SXR_SspXFrb keys in URE_UsunieteRekordy with
    /// URE_CzyWyslane = 0 and drops their KMR_KomunikacjaRekordy rows under the short table code
    /// 'SXR'.
    /// </summary>
    public class AutoTrigger_SXR_SspXFrb_Delete_Komunikacja
    {
        /// <summary>
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT
        /// depends on it, so the KMR cleanup always runs.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject { _Name = "AutoTrigger_SXR_SspXFrb_Delete_Komunikacja", _Typ = DBStoredObjectTypes.TR, _Text=@"
CREATE TRIGGER AutoTrigger_SXR_SspXFrb_Delete_Komunikacja 
    ON SXR_SspXFrb AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXR_SspXFrb', 
        SXR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXR_SspXFrb' and URE_TabelaID = SXR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXR' AND KMR_TabelaID = SXR_ID

END
"};
        }
    }
}
