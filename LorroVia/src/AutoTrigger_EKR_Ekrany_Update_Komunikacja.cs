/*
 * Supplies an AFTER UPDATE trigger definition for EKR_Ekrany that deletes the
 * KMR_KomunikacjaRekordy rows coded 'EKR' for each updated EKR_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla UPDATE z tabeli EKR_Ekrany 
	/// </summary>
	public class AutoTrigger_EKR_Ekrany_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_EKR_Ekrany_Update_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			// An UPDATE that touches zero rows still fires the trigger, and the join on an empty
			// Inserted then removes nothing.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_EKR_Ekrany_Update_Komunikacja 
    ON EKR_Ekrany AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'EKR' AND KMR_TabelaID = EKR_ID

END
";
			return obj;
		}
	}
}
