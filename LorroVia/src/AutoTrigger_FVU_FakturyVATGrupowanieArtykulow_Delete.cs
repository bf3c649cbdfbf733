/*
 * Produces the trigger descriptor for FVU_FakturyVATGrupowanieArtykulow, filling in the name, type
 * TR and CREATE TRIGGER text without running any SQL.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FVU_FakturyVATGrupowanieArtykulow_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_FVU_FakturyVATGrupowanieArtykulow_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The body of this INSTEAD OF trigger contains no DELETE, so rows are never removed.
            // Callers differ only in that an APP_NAME() outside the three accepted values raises a
            // severity 16 error and rolls back the enclosing transaction.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVU_FakturyVATGrupowanieArtykulow_Delete
ON FVU_FakturyVATGrupowanieArtykulow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVU_FakturyVATGrupowanieArtykulow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVU_FakturyVATGrupowanieArtykulow'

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
            return dbObj;
        }
    }
}
