using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for PUP_PulpityPowiazania. It logs the deletion unless any
    /// deleted ID is already logged, then drops matching KMR_KomunikacjaRekordy rows, which use the
    /// short name 'PUP'.
    /// </summary>
    public class AutoTrigger_PUP_PulpityPowiazania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_PUP_PulpityPowiazania_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TRIGGER;
            // The NOT EXISTS test covers the whole DELETED set. If one ID in a multi-row delete is
            // already logged, no row of that batch is logged.
            result._Text = @"
CREATE TRIGGER AutoTrigger_PUP_PulpityPowiazania_Delete_Komunikacja 
    ON PUP_PulpityPowiazania AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'PUP_PulpityPowiazania' and URE_TabelaID = PUP_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PUP_PulpityPowiazania', 
        PUP_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PUP' AND KMR_TabelaID = PUP_ID

END
";
            return result;
        }

    }

}
