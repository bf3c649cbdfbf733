/*
 * Returns an INSTEAD OF DELETE trigger for FPT_FormyPlatnosciTypy that ends a delete without error
 * only when APP_NAME() is 'S4HSerwis', 'S4HSerwisApp' or 'SQLRemoting'; any other caller gets a
 * severity-16 error and a rolled-back transaction.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FPT_FormyPlatnosciTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_FPT_FormyPlatnosciTypy_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // ROLLBACK TRAN undoes the caller's whole transaction, not just this DELETE, and
            // RETURN then stops the trigger.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_FPT_FormyPlatnosciTypy_Delete
ON FPT_FormyPlatnosciTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FPT_FormyPlatnosciTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FPT_FormyPlatnosciTypy'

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

            return dbStoredObject;
        }
    }
}
