/*
 * Returns a TortaDor.DBStoredObject holding an AFTER UPDATE trigger script on
 * OKL_OpoznienieKolejnosci. It deletes KMR_KomunikacjaRekordy rows tagged 'OKL' that match
 * Inserted, which holds the new values, so an updated OKL_ID is matched by its new value.
 */
namespace LorroVia
{
	public class AutoTrigger_OKL_OpoznienieKolejnosci_Update_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_OKL_OpoznienieKolejnosci_Update_Komunikacja";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			ret._Text = @"
CREATE TRIGGER AutoTrigger_OKL_OpoznienieKolejnosci_Update_Komunikacja 
    ON OKL_OpoznienieKolejnosci AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OKL' AND KMR_TabelaID = OKL_ID

END
";
			return ret;
		}
	}
}
