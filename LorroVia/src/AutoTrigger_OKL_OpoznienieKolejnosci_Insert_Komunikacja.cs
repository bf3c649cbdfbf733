/*
 * Returns a TortaDor.DBStoredObject holding an AFTER INSERT trigger script on
 * OKL_OpoznienieKolejnosci. It deletes KMR_KomunikacjaRekordy rows tagged 'OKL' whose KMR_TabelaID
 * equals an inserted OKL_ID. An insert of zero rows deletes nothing.
 */
namespace LorroVia
{
	public class AutoTrigger_OKL_OpoznienieKolejnosci_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_OKL_OpoznienieKolejnosci_Insert_Komunikacja";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			ret._Text = @"CREATE TRIGGER AutoTrigger_OKL_OpoznienieKolejnosci_Insert_Komunikacja 
    ON OKL_OpoznienieKolejnosci AFTER INSERT 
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
