using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for PUP_PulpityPowiazania. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_PUP_PulpityPowiazania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_PUP_PulpityPowiazania_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            result._Text = @"
CREATE TRIGGER AutoTrigger_PUP_PulpityPowiazania_Delete_Komunikacja 
    ON PUP_PulpityPowiazania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PUP_PulpityPowiazania', 
        PUP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PUP_PulpityPowiazania' and URE_TabelaID = PUP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PUP' AND KMR_TabelaID = PUP_ID

END
";
            return result;
        }

    }

}
