/*
 * Builds the definition of an after-update trigger on TEL_Telefony. For each updated row, the
 * trigger deletes the KMR_KomunikacjaRekordy rows filed under 'TEL' with that row's TEL_ID.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_TEL_Telefony_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject _result = new DBStoredObject();
			_result._Name = "AutoTrigger_TEL_Telefony_Update_Komunikacja";
			_result._Typ  = DBStoredObjectTypes.TR;
			_result._Text = @"
CREATE TRIGGER AutoTrigger_TEL_Telefony_Update_Komunikacja 
    ON TEL_Telefony AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TEL' AND KMR_TabelaID = TEL_ID

END
";
			return _result;
		}
	}
}
