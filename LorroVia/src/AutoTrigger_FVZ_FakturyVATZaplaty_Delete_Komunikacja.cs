/*
 * Builds a DBStoredObject of type TR with the SQL of an AFTER DELETE trigger on
 * FVZ_FakturyVATZaplaty and returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FVZ_FakturyVATZaplaty_Delete_Komunikacja</para>
	///</summary>
	public class AutoTrigger_FVZ_FakturyVATZaplaty_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FVZ_FakturyVATZaplaty_Delete_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Records every row in Deleted in URE_UsunieteRekordy under the full table name and
			// its FVZ_ID, with URE_CzyWyslane set to 0.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_FVZ_FakturyVATZaplaty_Delete_Komunikacja 
    ON FVZ_FakturyVATZaplaty AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FVZ_FakturyVATZaplaty', 
        FVZ_ID, 
        0 
    FROM Deleted 

END
";
 
			return dbObj;
		}
	}
}
