using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that queues deleted PXR_PodXRop ids in URE_UsunieteRekordy
    /// with URE_CzyWyslane = 0. The IF NOT EXISTS covers only the INSERT. Only deleted IDs not
    /// already in URE_UsunieteRekordy are inserted. The KMR delete always runs and matches on
    /// 'PXR', not on the full table name.
    /// </summary>
    public class AutoTrigger_PXR_PodXRop_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PXR_PodXRop_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"
CREATE TRIGGER AutoTrigger_PXR_PodXRop_Delete_Komunikacja 
    ON PXR_PodXRop AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PXR_PodXRop', 
        PXR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PXR_PodXRop' and URE_TabelaID = PXR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PXR' AND KMR_TabelaID = PXR_ID

END
";
            return obj;
        }
    }
}
