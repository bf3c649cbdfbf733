/*
 * Builds a type TR DBStoredObject for an AFTER DELETE trigger on
 * DWN_DokumentyWypozyczeniaNaglowki. The trigger inserts one URE_UsunieteRekordy row for each row
 * in Deleted, with the full table name as URE_TabelaNazwa, DWN_ID as URE_TabelaID and 0 as
 * URE_CzyWyslane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DWN_DokumentyWypozyczeniaNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DWN_DokumentyWypozyczeniaNaglowki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_DWN_DokumentyWypozyczeniaNaglowki_Delete_Komunikacja 
    ON DWN_DokumentyWypozyczeniaNaglowki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DWN_DokumentyWypozyczeniaNaglowki', 
        DWN_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
