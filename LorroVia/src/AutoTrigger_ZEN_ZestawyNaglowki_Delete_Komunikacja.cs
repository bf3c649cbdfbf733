/*
 * Supplies an AFTER DELETE trigger on ZEN_ZestawyNaglowki as a DBStoredObject of type TR. The
 * script records each deleted ZEN_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0, then
 * removes the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZEN_ZestawyNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZEN_ZestawyNaglowki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR is keyed by
            // 'ZEN'.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZEN_ZestawyNaglowki_Delete_Komunikacja 
    ON ZEN_ZestawyNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZEN_ZestawyNaglowki', 
        ZEN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZEN_ZestawyNaglowki' and URE_TabelaID = ZEN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZEN' AND KMR_TabelaID = ZEN_ID

END
";
            return obj;
        }
    }
}
