namespace LorroVia
{
	/// <summary>
	/// AFTER DELETE trigger on PLT_PlikiTransferow. It queues deleted IDs in URE and clears their
	/// 'PLT' KMR rows.
	/// </summary>
	public class AutoTrigger_PLT_PlikiTransferow_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PLT_PlikiTransferow_Delete_Komunikacja";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.DBTrigger;
			// The NOT EXISTS guard is batch-wide. One ID already in URE suppresses the insert for
			// all deleted rows.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PLT_PlikiTransferow_Delete_Komunikacja 
    ON PLT_PlikiTransferow AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'PLT_PlikiTransferow' and URE_TabelaID = PLT_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PLT_PlikiTransferow', 
        PLT_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PLT' AND KMR_TabelaID = PLT_ID

END
";
			return DBStoredObject;
		}
	}
}
