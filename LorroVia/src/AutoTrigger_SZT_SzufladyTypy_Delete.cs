/*
 * Builds the definition of an INSTEAD OF DELETE trigger on SZT_SzufladyTypy. It refuses deletes
 * from any connection whose APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, raising a
 * severity 16 error and rolling back the transaction.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SZT_SzufladyTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SZT_SzufladyTypy_Delete";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // For the three service names the trigger body ends without a DELETE statement, so the
            // rows stay in the table.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SZT_SzufladyTypy_Delete
ON SZT_SzufladyTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SZT_SzufladyTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SZT_SzufladyTypy'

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
            return storedObject;
        }
    }
}
