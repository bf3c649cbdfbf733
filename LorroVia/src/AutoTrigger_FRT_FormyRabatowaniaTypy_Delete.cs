/*
 * Builds an INSTEAD OF DELETE trigger on FRT_FormyRabatowaniaTypy that takes the place of every
 * delete statement. Sessions whose APP_NAME() is not one of the three listed names get a severity
 * 16 error and a rollback. The listed ones run a body with no DELETE of its own, so no rows are
 * removed either way.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FRT_FormyRabatowaniaTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_FRT_FormyRabatowaniaTypy_Delete";
            objTrg._Typ = DBStoredObjectTypes.TR;
            objTrg._Text = @"
CREATE TRIGGER AutoTrigger_FRT_FormyRabatowaniaTypy_Delete
ON FRT_FormyRabatowaniaTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FRT_FormyRabatowaniaTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FRT_FormyRabatowaniaTypy'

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
            return objTrg;
        }
    }
}
