/*
 * Builds the definition of an INSTEAD OF DELETE trigger on PRT_PromocjeTypy that refuses deletes
 * from any application other than ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting.
 */
namespace LorroVia
{
    public class AutoTrigger_PRT_PromocjeTypy_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_PRT_PromocjeTypy_Delete";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Other callers get a severity 16 error and a rollback. The body issues no DELETE
            // itself, so the listed applications get no error, yet the rows stay in place.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PRT_PromocjeTypy_Delete
ON PRT_PromocjeTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRT_PromocjeTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRT_PromocjeTypy'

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
