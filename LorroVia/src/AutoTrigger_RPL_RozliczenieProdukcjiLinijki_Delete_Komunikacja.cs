/*
 * Describes, as a TR stored object, an AFTER DELETE trigger on RPL_RozliczenieProdukcjiLinijki
 * that adds one URE_UsunieteRekordy row per deleted RPL_ID, holding the full table name and
 * URE_CzyWyslane set to 0.
 */
namespace LorroVia
{
	public class AutoTrigger_RPL_RozliczenieProdukcjiLinijki_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RPL_RozliczenieProdukcjiLinijki_Delete_Komunikacja";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// No existing URE row is checked for first.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_RPL_RozliczenieProdukcjiLinijki_Delete_Komunikacja 
    ON RPL_RozliczenieProdukcjiLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RPL_RozliczenieProdukcjiLinijki', 
        RPL_ID, 
        0 
    FROM Deleted 

END
";
			return dbObj;
		}
	}
}
