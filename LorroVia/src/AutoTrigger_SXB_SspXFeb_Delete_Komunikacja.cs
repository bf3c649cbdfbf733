using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for SXB_SspXFeb. It queues the deleted IDs in
    /// URE_UsunieteRekordy as not yet sent, and drops their KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_SXB_SspXFeb_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_SXB_SspXFeb_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
            // not controlled by that IF and always runs. KMR entries are keyed by the prefix
            // 'SXB', not by the full table name.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SXB_SspXFeb_Delete_Komunikacja 
    ON SXB_SspXFeb AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXB_SspXFeb', 
        SXB_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXB_SspXFeb' and URE_TabelaID = SXB_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXB' AND KMR_TabelaID = SXB_ID

END
";
            return dbObj;
        }
    }
}
