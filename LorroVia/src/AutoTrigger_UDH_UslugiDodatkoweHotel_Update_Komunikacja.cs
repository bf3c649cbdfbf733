/*
 * Builds a DBStoredObject whose script creates an AFTER UPDATE trigger on
 * dbo.UDH_UslugiDodatkoweHotel that deletes the KMR_KomunikacjaRekordy rows tagged 'UDH' for the
 * updated rows.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_UDH_UslugiDodatkoweHotel_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_UDH_UslugiDodatkoweHotel_Update_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			// The join uses Inserted, so an updated row is matched on its UDH_ID after the update.
			ret._Text = @"CREATE TRIGGER AutoTrigger_UDH_UslugiDodatkoweHotel_Update_Komunikacja 
    ON dbo.UDH_UslugiDodatkoweHotel AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UDH' AND KMR_TabelaID = UDH_ID

END
";
			return ret;
		}
	}
}
