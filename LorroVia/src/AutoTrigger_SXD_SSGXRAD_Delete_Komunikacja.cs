using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the AFTER DELETE trigger for SXD_SSGXRAD, which records deletions in
    /// URE_UsunieteRekordy.
    /// </summary>
    public class AutoTrigger_SXD_SSGXRAD_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_SXD_SSGXRAD_Delete_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. URE uses the full
            // table name, while KMR uses the short code 'SXD'. The KMR delete runs whether or not
            // the insert does.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SXD_SSGXRAD_Delete_Komunikacja 
    ON SXD_SSGXRAD AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXD_SSGXRAD', 
        SXD_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXD_SSGXRAD' and URE_TabelaID = SXD_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXD' AND KMR_TabelaID = SXD_ID

END
";
            return _DBStoredObject;
        }
    }
}
