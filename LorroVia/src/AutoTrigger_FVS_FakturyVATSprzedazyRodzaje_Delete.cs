/*
 * Builds the DBStoredObject for a trigger that takes over every DELETE on
 * FVS_FakturyVATSprzedazyRodzaje.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FVS_FakturyVATSprzedazyRodzaje_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_FVS_FakturyVATSprzedazyRodzaje_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The INSTEAD OF trigger issues no DELETE of its own, so no row is removed in either
            // branch. A session whose APP_NAME() matches none of the three listed names also gets
            // a severity 16 error naming the table, and its transaction is rolled back.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVS_FakturyVATSprzedazyRodzaje_Delete
ON FVS_FakturyVATSprzedazyRodzaje
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVS_FakturyVATSprzedazyRodzaje'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVS_FakturyVATSprzedazyRodzaje'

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
