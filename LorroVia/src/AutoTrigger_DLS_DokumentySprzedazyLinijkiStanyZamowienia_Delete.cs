/*
 * Builds a DBStoredObject with the TR type whose text creates an INSTEAD OF DELETE trigger on
 * DLS_DokumentySprzedazyLinijkiStanyZamowienia.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_DLS_DokumentySprzedazyLinijkiStanyZamowienia_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dBStoredObject = new DBStoredObject();
			dBStoredObject._Name = "AutoTrigger_DLS_DokumentySprzedazyLinijkiStanyZamowienia_Delete";
			dBStoredObject._Typ = DBStoredObjectTypes.TR;
			// Any DELETE from a session whose APP_NAME() is not one of the three listed names gets
			// a severity 16 error, and its transaction is rolled back. Because the trigger
			// replaces the delete and issues none itself, rows stay in place even for the allowed
			// names.
			dBStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_DLS_DokumentySprzedazyLinijkiStanyZamowienia_Delete\r\nON DLS_DokumentySprzedazyLinijkiStanyZamowienia\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'DLS_DokumentySprzedazyLinijkiStanyZamowienia'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'DLS_DokumentySprzedazyLinijkiStanyZamowienia'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n";
			return dBStoredObject;
		}
	}
}
