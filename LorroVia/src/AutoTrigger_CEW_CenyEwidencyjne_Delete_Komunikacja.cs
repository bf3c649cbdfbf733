// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Creates the AFTER DELETE trigger for CEW_CenyEwidencyjne. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_CEW_CenyEwidencyjne_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // that follows, keyed by 'CEW', runs regardless.
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_CEW_CenyEwidencyjne_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_CEW_CenyEwidencyjne_Delete_Komunikacja 
    ON CEW_CenyEwidencyjne AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CEW_CenyEwidencyjne', 
        CEW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'CEW_CenyEwidencyjne' and URE_TabelaID = CEW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'CEW' AND KMR_TabelaID = CEW_ID

END
";

            return dbObj;
        }
    }


}
