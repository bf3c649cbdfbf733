/*
 * Supplies, as a TR-typed stored object, the CREATE TRIGGER text for an AFTER DELETE trigger on
 * PRZ_Przyciski.
 */
namespace LorroVia
{
	public class AutoTrigger_PRZ_Przyciski_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PRZ_Przyciski_Delete_Komunikacja";
			// In the trigger text below, IF EXISTS covers only the INSERT, so the
			// KMR_KomunikacjaRekordy delete runs on every firing. URE rows use the full name
			// 'PRZ_Przyciski' with URE_CzyWyslane 0, while KMR rows are matched on the prefix
			// 'PRZ'.
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PRZ_Przyciski_Delete_Komunikacja 
    ON PRZ_Przyciski AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PRZ_Przyciski', 
        PRZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PRZ_Przyciski' and URE_TabelaID = PRZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PRZ' AND KMR_TabelaID = PRZ_ID

END
";
			return DBStoredObject;
		}
	}
}
