/*
 * Defines an INSTEAD OF DELETE trigger on WAT_WagiTypy that refuses deletes from any application
 * except the three named in the script.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_WAT_WagiTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_WAT_WagiTypy_Delete";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Any other caller gets a severity 16 error naming the table, and the whole
            // transaction is rolled back. For the three listed APP_NAME() values the body contains
            // no DELETE, so this INSTEAD OF trigger leaves the rows in place.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_WAT_WagiTypy_Delete
ON WAT_WagiTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WAT_WagiTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WAT_WagiTypy'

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
