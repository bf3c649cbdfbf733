/*
 * Supplies an AFTER INSERT trigger definition for EKR_Ekrany. It clears the KMR_KomunikacjaRekordy
 * rows whose KMR_TabelaNazwa is 'EKR' and whose KMR_TabelaID matches an inserted EKR_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla INSERT z tabeli EKR_Ekrany 
	/// </summary>
	public class AutoTrigger_EKR_Ekrany_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_EKR_Ekrany_Insert_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			// Here KMR_TabelaNazwa holds the short code, unlike the full table names that the
			// delete triggers write to URE_UsunieteRekordy.
			obj._Text = @"CREATE TRIGGER AutoTrigger_EKR_Ekrany_Insert_Komunikacja 
    ON EKR_Ekrany AFTER INSERT 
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
