/*
 * Builds a DBStoredObject of type TR with the SQL of an AFTER UPDATE trigger on FXO_FplXOpg and
 * returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FXO_FplXOpg_Update_Komunikacja</para>
	///</summary>
	public class AutoTrigger_FXO_FplXOpg_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FXO_FplXOpg_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Uses the same KMR cleanup as the FXO insert trigger, applied to the FXO_ID of each
			// updated row.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FXO_FplXOpg_Update_Komunikacja 
    ON FXO_FplXOpg AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FXO' AND KMR_TabelaID = FXO_ID

END
";
 
			return dbObj;
		}
	}
}
