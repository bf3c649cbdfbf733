/*
 * Builds the definition of an INSTEAD OF DELETE trigger on FVW_FakturyVATNazwyArtykulow. For any
 * session whose APP_NAME() is not one of three listed application names, the trigger raises a
 * severity-16 error and rolls back the transaction.
 */
using TortaDor;

namespace LorroVia
{
   public class AutoTrigger_FVW_FakturyVATNazwyArtykulow_Delete
    {
        /// <summary>
        /// Fills a new object with the trigger's name and its CREATE TRIGGER text, then returns it;
        /// the method itself runs no SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // Kept identical to the name in the CREATE TRIGGER statement.
            dbObj._Name = @"AutoTrigger_FVW_FakturyVATNazwyArtykulow_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // ------- Start of SQL Text -------
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVW_FakturyVATNazwyArtykulow_Delete
ON FVW_FakturyVATNazwyArtykulow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVW_FakturyVATNazwyArtykulow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVW_FakturyVATNazwyArtykulow'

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
            // ------- End of SQL Text ---------

            return dbObj;
        }
    }
}
