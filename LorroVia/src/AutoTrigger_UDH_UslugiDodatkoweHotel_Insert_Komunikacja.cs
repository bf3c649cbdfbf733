/*
 * Builds a DBStoredObject whose script creates an AFTER INSERT trigger on
 * dbo.UDH_UslugiDodatkoweHotel that deletes the KMR_KomunikacjaRekordy rows tagged 'UDH' for
 * inserted UDH_IDs.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_UDH_UslugiDodatkoweHotel_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_UDH_UslugiDodatkoweHotel_Insert_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			// If nothing was inserted, the join finds no rows, so the delete removes nothing.
			ret._Text = @"CREATE TRIGGER AutoTrigger_UDH_UslugiDodatkoweHotel_Insert_Komunikacja 
    ON dbo.UDH_UslugiDodatkoweHotel AFTER INSERT 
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
