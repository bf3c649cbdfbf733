
/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on ZST_ZasobyStatusy. The
 * trigger replaces the delete and never issues one, so no row is ever removed. Connections whose
 * APP_NAME is not one of the three listed names get a severity 16 error and a rolled-back
 * transaction. The others see the statement succeed with nothing deleted.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZST_ZasobyStatusy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZST_ZasobyStatusy_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZST_ZasobyStatusy_Delete
ON ZST_ZasobyStatusy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZST_ZasobyStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZST_ZasobyStatusy'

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
            return obj;
        }

    }
}
