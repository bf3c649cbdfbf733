/*
 * Builds the definition of an INSTEAD OF DELETE trigger on PST_PrintSpoolerTypy. For any session
 * whose APP_NAME() is not one of three service names, its SQL raises an error naming the table and
 * rolls back the transaction.
 */
namespace LorroVia
{
    public class AutoTrigger_PST_PrintSpoolerTypy_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_PST_PrintSpoolerTypy_Delete";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The SQL has no DELETE of its own, so for the service names too the INSTEAD OF
            // trigger replaces the statement and the table's rows stay in place.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_PST_PrintSpoolerTypy_Delete
ON PST_PrintSpoolerTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PST_PrintSpoolerTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PST_PrintSpoolerTypy'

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
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
