/*
 * Returns the definition of an AFTER UPDATE trigger on CEN_Cenniki that deletes
 * KMR_KomunikacjaRekordy rows tagged 'CEN' whose KMR_TabelaID matches the CEN_ID of any updated
 * row.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_CEN_Cenniki_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj = new DBStoredObject();
			obj._Name = "AutoTrigger_CEN_Cenniki_Update_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			obj._Text = @"
CREATE TRIGGER AutoTrigger_CEN_Cenniki_Update_Komunikacja 
    ON CEN_Cenniki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID = CEN_ID

END
";
			return obj;
		}
	}
}
