/*
 * Builds the definition of a SQL Server INSTEAD OF DELETE trigger on
 * SPI_SystemyPlatnosciInternetowych and returns it as a stored-object record. The trigger raises a
 * severity-16 error and rolls back the transaction when APP_NAME() is none of the three listed
 * names.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SPI_SystemyPlatnosciInternetowych_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbo = new TortaDor.DBStoredObject();
            dbo._Name = "AutoTrigger_SPI_SystemyPlatnosciInternetowych_Delete";
            dbo._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Since the trigger runs in place of the DELETE, the check looks only at the
            // connection's application name, never at row contents.
            dbo._Text =
@"CREATE TRIGGER AutoTrigger_SPI_SystemyPlatnosciInternetowych_Delete
ON dbo.SPI_SystemyPlatnosciInternetowych
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SPI_SystemyPlatnosciInternetowych'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SPI_SystemyPlatnosciInternetowych'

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
            return dbo;
        }
    }
}
