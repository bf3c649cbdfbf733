/*
 * Returns the stored-object description of an INSTEAD OF DELETE trigger on
 * OPU_OperatorzyUprawnienia. When the session's APP_NAME() differs from each of the three listed
 * application names, the trigger text raises a severity 16 error naming the table and rolls the
 * transaction back before returning.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OPU_OperatorzyUprawnienia_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
        // _Name repeats the trigger name given in the CREATE TRIGGER statement of _Text.
        o._Name = @"AutoTrigger_OPU_OperatorzyUprawnienia_Delete";
        o._Typ = DBStoredObjectTypes.TR;
        o._Text = @"
CREATE TRIGGER AutoTrigger_OPU_OperatorzyUprawnienia_Delete
ON OPU_OperatorzyUprawnienia
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPU_OperatorzyUprawnienia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPU_OperatorzyUprawnienia'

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

            return o;
        }
    }
}
