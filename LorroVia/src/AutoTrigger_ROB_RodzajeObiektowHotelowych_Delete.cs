/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on
 * ROB_RodzajeObiektowHotelowych that raises an error naming the table and rolls back unless
 * APP_NAME() is one of three listed names.
 */
namespace LorroVia
{
	public class AutoTrigger_ROB_RodzajeObiektowHotelowych_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject _so = new TortaDor.DBStoredObject();
			_so._Name="AutoTrigger_ROB_RodzajeObiektowHotelowych_Delete";
			_so._Typ=TortaDor.DBStoredObjectTypes.TR;
			// ROLLBACK TRAN undoes the caller's whole transaction, not just the DELETE statement.
			// Severity 16 reaches the client as an error.
			_so._Text="\r\nCREATE TRIGGER AutoTrigger_ROB_RodzajeObiektowHotelowych_Delete\r\nON ROB_RodzajeObiektowHotelowych\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'ROB_RodzajeObiektowHotelowych'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'ROB_RodzajeObiektowHotelowych'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n";
			return _so;
		}
	}
}
