using TortaDor;

namespace LorroVia
{
    // Trigger dla tabeli RPH_RodzajePlatnikowHotel dla operacj: DELETE

    public class AutoTrigger_RPH_RodzajePlatnikowHotel_Delete
    {
        /// <summary>
        /// Builds the INSTEAD OF DELETE trigger for RPH_RodzajePlatnikowHotel.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_RPH_RodzajePlatnikowHotel_Delete";
            so._Typ = DBStoredObjectTypes.TR;
            // For any application other than ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, the
            // delete raises a severity 16 error and rolls back the whole transaction, including
            // earlier work in it.
            so._Text = @"
CREATE TRIGGER AutoTrigger_RPH_RodzajePlatnikowHotel_Delete
ON RPH_RodzajePlatnikowHotel
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPH_RodzajePlatnikowHotel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPH_RodzajePlatnikowHotel'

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
            return so;
        }
    }
}
