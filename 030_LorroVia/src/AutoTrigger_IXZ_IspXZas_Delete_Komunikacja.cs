using TortaDor;

namespace LorroVia
{
   /// <summary>
   /// Builds the AFTER DELETE trigger on IXZ_IspXZas. It records each deleted IXZ_ID in
   /// URE_UsunieteRekordy with URE_CzyWyslane = 0, unless any deleted ID is already logged, and
   /// then removes the matching KMR_KomunikacjaRekordy rows, which use the short table tag 'IXZ'.
   /// </summary>
   public class AutoTrigger_IXZ_IspXZas_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject s = new DBStoredObject();
            s._Name = @"AutoTrigger_IXZ_IspXZas_Delete_Komunikacja";
            s._Typ = DBStoredObjectTypes.DBTrigger;

            // ------- Start of SQL Text -------
s._Text = @"
CREATE TRIGGER AutoTrigger_IXZ_IspXZas_Delete_Komunikacja 
    ON IXZ_IspXZas AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'IXZ_IspXZas' and URE_TabelaID = IXZ_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'IXZ_IspXZas', 
        IXZ_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'IXZ' AND KMR_TabelaID = IXZ_ID

END
";
            // ------- End of SQL Text ---------

            return s;
        }
    }
}
