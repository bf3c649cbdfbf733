/*
 * Builds the record for an INSTEAD OF DELETE trigger on OPT_OperatorzyTypy, which holds the name,
 * type TR and the CREATE TRIGGER script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OPT_OperatorzyTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var result = new DBStoredObject();
            result._Name = "AutoTrigger_OPT_OperatorzyTypy_Delete";
            result._Typ = DBStoredObjectTypes.TR;
            // A delete from any application other than the three listed raises severity 16 and
            // rolls back. For those three the body runs no DELETE, so no row is removed.
            result._Text = @"
CREATE TRIGGER AutoTrigger_OPT_OperatorzyTypy_Delete
ON OPT_OperatorzyTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPT_OperatorzyTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPT_OperatorzyTypy'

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
            return result;
        }
    }
}
