/*
 * Returns the definition of an after-delete trigger on TOR_TypyOtwarciaRachunku. The trigger logs
 * each deleted TOR_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0 and drops the matching
 * KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_TOR_TypyOtwarciaRachunku_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject _result = new DBStoredObject();
			// The IF EXISTS guard covers only the INSERT, since no BEGIN follows it, so the DELETE
			// after it is a separate statement. Rows come from Deleted, so a delete of zero rows
			// logs nothing.
			_result._Name = "AutoTrigger_TOR_TypyOtwarciaRachunku_Delete_Komunikacja";
			_result._Typ  = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are
			// cleared under the short name 'TOR' in every case.
			_result._Text = @"
CREATE TRIGGER AutoTrigger_TOR_TypyOtwarciaRachunku_Delete_Komunikacja 
    ON TOR_TypyOtwarciaRachunku AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TOR_TypyOtwarciaRachunku', 
        TOR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TOR_TypyOtwarciaRachunku' and URE_TabelaID = TOR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TOR' AND KMR_TabelaID = TOR_ID

END
";
			return _result;
		}
	}
}
