/*
 * Describes, as a TR stored object, an AFTER DELETE trigger on RXF_RZNxFVN that adds one
 * URE_UsunieteRekordy row per deleted RXF_ID, with URE_CzyWyslane set to 0.
 */
namespace LorroVia
{
	public class AutoTrigger_RXF_RZNxFVN_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RXF_RZNxFVN_Delete_Komunikacja";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Existing URE rows are not checked for first.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_RXF_RZNxFVN_Delete_Komunikacja 
    ON RXF_RZNxFVN AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXF_RZNxFVN', 
        RXF_ID, 
        0 
    FROM Deleted 

END
";
			return dbObj;
		}
	}
}
