/*
 * Describes, as a TR stored object, an AFTER DELETE trigger on RSS_RezerwacjeStolikowStatusy that
 * records deleted IDs in URE_UsunieteRekordy with URE_CzyWyslane = 0 and clears their
 * KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
	public class AutoTrigger_RSS_RezerwacjeStolikowStatusy_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RSS_RezerwacjeStolikowStatusy_Delete_Komunikacja";
			// The IF EXISTS guard has no BEGIN block, so it governs only the INSERT. The NOT
			// EXISTS test uses the same full table name as the inserted rows, so deleting an ID
			// that already has a URE row adds nothing.
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows under
			// the prefix 'RSS' are always removed.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RSS_RezerwacjeStolikowStatusy_Delete_Komunikacja 
    ON RSS_RezerwacjeStolikowStatusy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RSS_RezerwacjeStolikowStatusy', 
        RSS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RSS_RezerwacjeStolikowStatusy' and URE_TabelaID = RSS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RSS' AND KMR_TabelaID = RSS_ID

END
";
			return dbObj;
		}
	}
}
