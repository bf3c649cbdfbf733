/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on ZAT_ZamkiTypy that raises a severity
 * 16 error and rolls back when APP_NAME() is none of the three listed service names.
 */
using TortaDor;
using System.Data.SqlClient;

namespace LorroVia
{
	public class AutoTrigger_ZAT_ZamkiTypy_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_ZAT_ZamkiTypy_Delete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// ROLLBACK TRAN inside the trigger undoes the whole transaction the DELETE ran in, not
			// only that statement.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZAT_ZamkiTypy_Delete
ON ZAT_ZamkiTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAT_ZamkiTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAT_ZamkiTypy'

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik 
  RAISERROR(@komunikat, 16, 1)
  ROLLBACK TRAN
  RETURN
  END
END
";

			return dbObj;
		}
	}
}
