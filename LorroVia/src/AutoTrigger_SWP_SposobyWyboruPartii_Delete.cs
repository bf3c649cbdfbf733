/*
 * Creates a descriptor whose trigger takes the place of every delete on SWP_SposobyWyboruPartii. A
 * caller whose APP_NAME() is not one of three exempt names gets a severity-16 error and its whole
 * transaction rolled back, while an exempt caller passes without error. The trigger text holds no
 * DELETE of its own, so neither path removes a row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SWP_SposobyWyboruPartii_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_SWP_SposobyWyboruPartii_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SWP_SposobyWyboruPartii_Delete
ON SWP_SposobyWyboruPartii
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SWP_SposobyWyboruPartii'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SWP_SposobyWyboruPartii'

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
            return dbObj;
        }
    }
}
