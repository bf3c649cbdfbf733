/*
 * Builds, on each call, a descriptor whose text creates an AFTER DELETE trigger on
 * JEM_JednostkiMiary. The trigger logs each deleted JEM_ID into URE_UsunieteRekordy with
 * URE_CzyWyslane 0. It also removes the KMR_KomunikacjaRekordy rows joined to the deleted IDs.
 */
namespace LorroVia {
    public class AutoTrigger_JEM_JednostkiMiary_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_JEM_JednostkiMiary_Delete_Komunikacja";
            // URE rows carry the full name 'JEM_JednostkiMiary', but the KMR join matches on the
            // prefix 'JEM'. Both statements handle a multi-row delete as one set.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // always runs.
            o._Text = @"
CREATE TRIGGER AutoTrigger_JEM_JednostkiMiary_Delete_Komunikacja 
    ON JEM_JednostkiMiary AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'JEM_JednostkiMiary', 
        JEM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'JEM_JednostkiMiary' and URE_TabelaID = JEM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'JEM' AND KMR_TabelaID = JEM_ID

END
";
            return o;
        }
    }
}
