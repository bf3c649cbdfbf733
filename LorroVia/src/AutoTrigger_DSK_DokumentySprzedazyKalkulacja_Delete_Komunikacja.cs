/*
 * Produces the stored-object definition of an after-delete trigger on
 * DSK_DokumentySprzedazyKalkulacja that records every deleted DSK_ID, with the full table name,
 * into URE_UsunieteRekordy.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_DSK_DokumentySprzedazyKalkulacja_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_DSK_DokumentySprzedazyKalkulacja_Delete_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The ROWLOCK hint asks for row-level locks on the log table, and a delete that
			// touches no rows inserts nothing.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_DSK_DokumentySprzedazyKalkulacja_Delete_Komunikacja 
    ON DSK_DokumentySprzedazyKalkulacja AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSK_DokumentySprzedazyKalkulacja', 
        DSK_ID, 
        0 
    FROM Deleted 

END
";
			return dbObj;
		}
	}
}
