/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on NAP_RodzajeNapiwkow whose SQL never
 * deletes rows. For sessions from applications other than the three listed names, it raises an
 * error and rolls back. For those three names, the delete is silently dropped with no error.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_NAP_RodzajeNapiwkow_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_NAP_RodzajeNapiwkow_Delete";
            o._Typ = DBStoredObjectTypes.TR;
            o._Text =
@"
CREATE TRIGGER AutoTrigger_NAP_RodzajeNapiwkow_Delete
ON NAP_RodzajeNapiwkow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'NAP_RodzajeNapiwkow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'NAP_RodzajeNapiwkow'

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
            return (o);
        }
    }

}
