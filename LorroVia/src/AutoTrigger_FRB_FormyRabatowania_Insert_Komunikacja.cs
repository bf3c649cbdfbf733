/*
 * Builds a DBStoredObject of type TR with the SQL of an AFTER INSERT trigger on
 * FRB_FormyRabatowania and returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FRB_FormyRabatowania_Insert_Komunikacja</para>
	///</summary>
	public class AutoTrigger_FRB_FormyRabatowania_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FRB_FormyRabatowania_Insert_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// For each inserted FRB_ID, deletes the KMR rows tagged 'FRB' with that ID; an insert
			// with no matching KMR rows deletes nothing.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_FRB_FormyRabatowania_Insert_Komunikacja 
    ON FRB_FormyRabatowania AFTER INSERT 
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
