/*
 * Builds a DBStoredObject of type TR with the SQL of an AFTER UPDATE trigger on
 * FRB_FormyRabatowania and returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FRB_FormyRabatowania_Update_Komunikacja</para>
	///</summary>
	public class AutoTrigger_FRB_FormyRabatowania_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FRB_FormyRabatowania_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the new versions of the updated rows, so the KMR rows tagged 'FRB'
			// with any updated FRB_ID are removed.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FRB_FormyRabatowania_Update_Komunikacja 
    ON FRB_FormyRabatowania AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FRB' AND KMR_TabelaID = FRB_ID

END
";
 
			return dbObj;
		}
	}
}
