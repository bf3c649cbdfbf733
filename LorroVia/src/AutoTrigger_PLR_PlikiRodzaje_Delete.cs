/*
 * Returns a TR stored-object description for an INSTEAD OF DELETE trigger on PLR_PlikiRodzaje.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PLR_PlikiRodzaje_Delete
    {
		public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisObj = new DBStoredObject();
			thisObj._Name = "AutoTrigger_PLR_PlikiRodzaje_Delete";
			thisObj._Typ = DBStoredObjectTypes.TR;
			// The trigger replaces the DELETE and never issues one itself, so this statement
			// removes no rows for any caller. For ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting
			// it ends without error. For any other app it raises a severity 16 error and rolls
			// back the transaction.
			thisObj._Text = @"
CREATE TRIGGER AutoTrigger_PLR_PlikiRodzaje_Delete
ON PLR_PlikiRodzaje
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PLR_PlikiRodzaje'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PLR_PlikiRodzaje'

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik 
  RAISERROR(@komunikat, 16, 1)
  ROLLBACK TRAN
  RETURN
  END
END
";
			return thisObj;
        }
	}
}
