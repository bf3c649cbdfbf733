/*
 * Produces the stored definition of an INSTEAD OF DELETE trigger on OMU_OperatorzyMocUprawnien,
 * packaged as a DBStoredObject with its name, type TR and creation SQL.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OMU_OperatorzyMocUprawnien_Delete
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_OMU_OperatorzyMocUprawnien_Delete";
            so._Typ = DBStoredObjectTypes.TR;
            // A delete from a session whose APP_NAME() is not one of the three listed names raises
            // a severity 16 error and rolls back the whole transaction.
            so._Text = @"
CREATE TRIGGER AutoTrigger_OMU_OperatorzyMocUprawnien_Delete
ON OMU_OperatorzyMocUprawnien
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OMU_OperatorzyMocUprawnien'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OMU_OperatorzyMocUprawnien'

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
            return so;
        }
    }
}
