/*
 * Returns a TR stored-object description for an AFTER DELETE trigger on PXP_PpnXPpn that inserts
 * one URE_UsunieteRekordy row per deleted PXP_ID, with URE_CzyWyslane 0. It does not check for IDs
 * already recorded.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PXP_PpnXPpn_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisObj = new DBStoredObject();
			thisObj._Name = "AutoTrigger_PXP_PpnXPpn_Delete_Komunikacja";
			thisObj._Typ = DBStoredObjectTypes.TR;
			thisObj._Text = @"CREATE TRIGGER AutoTrigger_PXP_PpnXPpn_Delete_Komunikacja 
    ON PXP_PpnXPpn AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PXP_PpnXPpn', 
        PXP_ID, 
        0 
    FROM Deleted 

END
";
			return thisObj;
        }
	}
}
