/*
 * Builds a new descriptor whose text creates an AFTER DELETE trigger on JEZ_Jezyki. The trigger
 * records each deleted JEZ_ID in URE_UsunieteRekordy with URE_CzyWyslane 0. It then deletes the
 * KMR_KomunikacjaRekordy rows joined to those IDs.
 */
namespace LorroVia {
    public class AutoTrigger_JEZ_Jezyki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_JEZ_Jezyki_Delete_Komunikacja";
            // URE rows use the full name 'JEZ_Jezyki', while the KMR join matches on the prefix
            // 'JEZ'. Both statements work on all deleted rows at once.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // runs either way.
            o._Text = @"
CREATE TRIGGER AutoTrigger_JEZ_Jezyki_Delete_Komunikacja 
    ON JEZ_Jezyki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'JEZ_Jezyki', 
        JEZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'JEZ_Jezyki' and URE_TabelaID = JEZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID = JEZ_ID

END
";
            return o;
        }
    }
}
