/*
 * Supplies the CREATE TRIGGER text for an AFTER DELETE trigger on PLT_PlikiTransferow, packaged as
 * a TR-typed stored object.
 */
namespace LorroVia
{
	public class AutoTrigger_PLT_PlikiTransferow_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PLT_PlikiTransferow_Delete_Komunikacja";
			// In the trigger text below, IF EXISTS guards only the INSERT, so the
			// KMR_KomunikacjaRekordy delete runs on every firing. Example: deleting IDs 5 and 7,
			// with 5 already logged, adds only ('PLT_PlikiTransferow', 7, 0) but removes the KMR
			// rows ('PLT', 5) and ('PLT', 7).
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PLT_PlikiTransferow_Delete_Komunikacja 
    ON PLT_PlikiTransferow AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PLT_PlikiTransferow', 
        PLT_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PLT_PlikiTransferow' and URE_TabelaID = PLT_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PLT' AND KMR_TabelaID = PLT_ID

END
";
			return DBStoredObject;
		}
	}
}
