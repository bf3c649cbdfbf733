/*
 * Builds a DBStoredObject of type TR whose text creates an AFTER UPDATE trigger on
 * UDM_UslugiDodatkoweMiedzynarodoweOpisy; the trigger deletes matching KMR_KomunikacjaRekordy
 * rows.
 */
using TortaDor;

namespace LorroVia
{
	
	public class AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject ()
		{
			var result = new DBStoredObject ();
			result._Name = "AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Update_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// Rows are matched through Inserted, so the post-update UDM_ID values select the KMR
			// rows tagged 'UDM'.
			result._Text = @"
CREATE TRIGGER AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Update_Komunikacja 
    ON UDM_UslugiDodatkoweMiedzynarodoweOpisy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UDM' AND KMR_TabelaID = UDM_ID

END
";
			return result;
		}
	}
}
