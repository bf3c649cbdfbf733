/*
 * Builds a DBStoredObject of type TR with the SQL of an AFTER INSERT trigger on FXO_FplXOpg and
 * returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FXO_FplXOpg_Insert_Komunikacja</para>
	///</summary>
	public class AutoTrigger_FXO_FplXOpg_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FXO_FplXOpg_Insert_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Removes the KMR rows tagged 'FXO' whose KMR_TabelaID equals any FXO_ID in Inserted.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_FXO_FplXOpg_Insert_Komunikacja 
    ON FXO_FplXOpg AFTER INSERT 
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
