/*
 * Builds the definition of an INSTEAD OF DELETE trigger, returned as a DBStoredObject, that keeps
 * rows of SWH_SposobyWycenyHotel from being deleted: the trigger body never issues a DELETE, so
 * the statement removes nothing.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Plik wygenerwany automatycznie 2021-08-13 09:37:46
    /// Trigger do usuwania rekordów w tablicy SWH_SposobyWycenyHotel
    /// Trigger zabrania usuwania danych z tej tablicy
    /// </summary>
    public class AutoTrigger_SWH_SposobyWycenyHotel_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbo = new DBStoredObject();
            dbo._Name = @"AutoTrigger_SWH_SposobyWycenyHotel_Delete";
            dbo._Typ = DBStoredObjectTypes.TR;
            // Connections whose APP_NAME is one of the three listed names get no error but still
            // delete nothing; any other application gets a severity 16 error and its transaction
            // is rolled back.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_SWH_SposobyWycenyHotel_Delete
ON SWH_SposobyWycenyHotel
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SWH_SposobyWycenyHotel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SWH_SposobyWycenyHotel'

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
