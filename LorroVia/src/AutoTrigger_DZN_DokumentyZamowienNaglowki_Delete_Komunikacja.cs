/*
 * Builds a type TR DBStoredObject for an AFTER DELETE trigger on
 * dbo.DZN_DokumentyZamowienNaglowki. Each row in Deleted becomes one URE_UsunieteRekordy row
 * holding 'DZN_DokumentyZamowienNaglowki', its DZN_ID and URE_CzyWyslane 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DZN_DokumentyZamowienNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DZN_DokumentyZamowienNaglowki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_DZN_DokumentyZamowienNaglowki_Delete_Komunikacja 
    ON dbo.DZN_DokumentyZamowienNaglowki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DZN_DokumentyZamowienNaglowki', 
        DZN_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
