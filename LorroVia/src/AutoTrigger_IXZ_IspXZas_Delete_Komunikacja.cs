using TortaDor;

namespace LorroVia
{
   /// <summary>
   /// Builds the AFTER DELETE trigger on IXZ_IspXZas. Only deleted IDs not already in
   /// URE_UsunieteRekordy are inserted.
   /// </summary>
   public class AutoTrigger_IXZ_IspXZas_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = @"AutoTrigger_IXZ_IspXZas_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // ------- Start of SQL Text -------
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_IXZ_IspXZas_Delete_Komunikacja 
    ON IXZ_IspXZas AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'IXZ_IspXZas', 
        IXZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'IXZ_IspXZas' and URE_TabelaID = IXZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'IXZ' AND KMR_TabelaID = IXZ_ID

END
";
            // ------- End of SQL Text ---------

            return dbObj;
        }
    }
}
