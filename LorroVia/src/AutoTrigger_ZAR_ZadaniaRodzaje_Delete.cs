/*
 * Produces the stored definition of an INSTEAD OF DELETE trigger on ZAR_ZadaniaRodzaje. Unless
 * APP_NAME() is one of three listed service names, any delete raises a severity-16 error and rolls
 * back the caller's transaction. No DELETE runs in either branch, so the targeted rows stay in the
 * table.
 */
using TortaDor;

namespace LorroVia {
	public class AutoTrigger_ZAR_ZadaniaRodzaje_Delete {

public static DBStoredObject CreateStoredObject()
{
	DBStoredObject currentDBStoredObject = new DBStoredObject();
	currentDBStoredObject._Name = "AutoTrigger_ZAR_ZadaniaRodzaje_Delete";
	currentDBStoredObject._Typ = DBStoredObjectTypes.TR;
	currentDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZAR_ZadaniaRodzaje_Delete
ON ZAR_ZadaniaRodzaje
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAR_ZadaniaRodzaje'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAR_ZadaniaRodzaje'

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
	return currentDBStoredObject;
}
// ENDFUNCTION

} }
