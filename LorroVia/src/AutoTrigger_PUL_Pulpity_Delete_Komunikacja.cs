/*
 * Defines an AFTER DELETE trigger on dbo.PUL_Pulpity that records removed PUL_IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane 0. It also clears the matching KMR_KomunikacjaRekordy
 * rows tagged 'PUL'.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_PUL_Pulpity_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_PUL_Pulpity_Delete_Komunikacja";
			// The URE insert filters on the full name 'PUL_Pulpity' and the KMR delete on 'PUL'.
			// Both are literals, so renaming the table means editing both.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_PUL_Pulpity_Delete_Komunikacja 
    ON dbo.PUL_Pulpity AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PUL_Pulpity', 
        PUL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PUL_Pulpity' and URE_TabelaID = PUL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PUL' AND KMR_TabelaID = PUL_ID

END
";
			return dbObj;
		}
	}
}
