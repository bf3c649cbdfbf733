/*
 * Builds a DBStoredObject for an AFTER UPDATE trigger on PAN_Panstwa. The trigger deletes the
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'PAN' and whose KMR_TabelaID equals an
 * updated row's PAN_ID.
 */
using TortaDor;

namespace LorroVia 
{
	public class AutoTrigger_PAN_Panstwa_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbso = new DBStoredObject();
			dbso._Name = "AutoTrigger_PAN_Panstwa_Update_Komunikacja";
			dbso._Typ = DBStoredObjectTypes.TR;
			dbso._Text =
@"
CREATE TRIGGER AutoTrigger_PAN_Panstwa_Update_Komunikacja 
    ON PAN_Panstwa AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PAN' AND KMR_TabelaID = PAN_ID

END
";
			
			return dbso;
		}
	}
}
