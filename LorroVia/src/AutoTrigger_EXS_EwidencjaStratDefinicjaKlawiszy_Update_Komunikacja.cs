/*
 * Builds a DBStoredObject of type TR holding the SQL for an AFTER UPDATE trigger on
 * EXS_EwidencjaStratDefinicjaKlawiszy and returns it to the caller.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update_Komunikacja</para>
	///</summary>
	public class AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The trigger runs once per UPDATE statement; the join with Inserted removes every KMR
			// row tagged 'EXS' whose KMR_TabelaID matches any updated EXS_ID.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Update_Komunikacja 
    ON dbo.EXS_EwidencjaStratDefinicjaKlawiszy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'EXS' AND KMR_TabelaID = EXS_ID

END
";
 
			return dbObj;
		}
	}
}
