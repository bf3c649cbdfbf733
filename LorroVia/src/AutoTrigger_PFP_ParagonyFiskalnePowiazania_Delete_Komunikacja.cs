/*
 * Returns a TR stored-object description for an AFTER DELETE trigger on
 * PFP_ParagonyFiskalnePowiazania that writes one URE_UsunieteRekordy row per deleted PFP_ID, with
 * URE_CzyWyslane 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PFP_ParagonyFiskalnePowiazania_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisObj = new DBStoredObject();
			thisObj._Name = "AutoTrigger_PFP_ParagonyFiskalnePowiazania_Delete_Komunikacja";
			thisObj._Typ = DBStoredObjectTypes.TR;
			// Unlike the PAR_Parametry trigger, this one does not skip IDs already in
			// URE_UsunieteRekordy and does not touch KMR_KomunikacjaRekordy.
			thisObj._Text = @"
CREATE TRIGGER AutoTrigger_PFP_ParagonyFiskalnePowiazania_Delete_Komunikacja 
    ON PFP_ParagonyFiskalnePowiazania AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PFP_ParagonyFiskalnePowiazania', 
        PFP_ID, 
        0 
    FROM Deleted 

END
";
			return thisObj;
        }
	}
}
