/*
 * Builds a stored-object record holding an after-delete trigger on CZP_CzasPracy that copies each
 * deleted CZP_ID into URE_UsunieteRekordy.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_CZP_CzasPracy_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_CZP_CzasPracy_Delete_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The table name is a literal, and URE_CzyWyslane starts at 0 for every logged row.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_CZP_CzasPracy_Delete_Komunikacja 
    ON CZP_CzasPracy AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CZP_CzasPracy', 
        CZP_ID, 
        0 
    FROM Deleted 

END
";
			return dbObj;
		}
	}
}
