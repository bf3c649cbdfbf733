/*
 * Supplies, as a DBStoredObject, an INSTEAD OF DELETE trigger on SPT_SposobyPrzesylaniaTransferow.
 * It forbids deletes from any session whose APP_NAME() is not one of the three service names.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SPT_SposobyPrzesylaniaTransferow_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            STObject._Name = "AutoTrigger_SPT_SposobyPrzesylaniaTransferow_Delete";
            STObject._Typ = DBStoredObjectTypes.TR;
            // A refusal raises a severity 16 error naming the table, rolls back the whole
            // transaction and returns. APP_NAME() reflects the application name the client sets on
            // its connection, so the exemption depends on that connection setting.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_SPT_SposobyPrzesylaniaTransferow_Delete
ON SPT_SposobyPrzesylaniaTransferow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SPT_SposobyPrzesylaniaTransferow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SPT_SposobyPrzesylaniaTransferow'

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

            return STObject;
        }
    }
}
