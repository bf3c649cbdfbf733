/*
 * Produces an INSTEAD OF DELETE trigger on LOT_LogTypy. For any application other than the three
 * listed names, it raises an error and rolls back the transaction.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_LOT_LogTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_LOT_LogTypy_Delete";
            o._Typ = DBStoredObjectTypes.TR;
            // The trigger body contains no DELETE statement, so even for the listed names no rows
            // are removed.
            o._Text = @"
CREATE TRIGGER AutoTrigger_LOT_LogTypy_Delete
ON LOT_LogTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LOT_LogTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LOT_LogTypy'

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
