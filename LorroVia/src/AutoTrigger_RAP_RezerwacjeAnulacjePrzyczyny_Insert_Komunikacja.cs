/*
 * Produces an AFTER INSERT trigger on RAP_RezerwacjeAnulacjePrzyczyny that deletes
 * KMR_KomunikacjaRekordy rows tagged 'RAP' whose KMR_TabelaID equals a newly inserted RAP_ID. It
 * writes nothing to URE_UsunieteRekordy.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Insert_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Insert_Komunikacja 
    ON RAP_RezerwacjeAnulacjePrzyczyny AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RAP' AND KMR_TabelaID = RAP_ID

END
";
			return dbObj;
		}
	}
}
