using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger that records deleted ROP_RodzajePobytu ids in
    /// URE_UsunieteRekordy with URE_CzyWyslane = 0, so the deletions can be sent to other sites.
    /// </summary>
    public class AutoTrigger_ROP_RodzajePobytu_Delete_Komunikacja
    {
        /// <summary>
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT is
        /// governed by the IF, so the KMR_KomunikacjaRekordy cleanup always runs. That cleanup keys
        /// on the short prefix 'ROP', while URE stores the full table name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ROP_RodzajePobytu_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text =  @"CREATE TRIGGER AutoTrigger_ROP_RodzajePobytu_Delete_Komunikacja 
    ON dbo.ROP_RodzajePobytu AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ROP_RodzajePobytu', 
        ROP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ROP_RodzajePobytu' and URE_TabelaID = ROP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID = ROP_ID

END
";
            return obj;
        }
    }
}
