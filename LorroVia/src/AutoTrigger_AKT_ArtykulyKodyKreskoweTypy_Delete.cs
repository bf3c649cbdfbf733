/*
 * Describes a SQL Server INSTEAD OF DELETE trigger on AKT_ArtykulyKodyKreskoweTypy as a
 * DBStoredObject. CreateStoredObject fills in its name, the TR type and the CREATE script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AKT_ArtykulyKodyKreskoweTypy_Delete
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AKT_ArtykulyKodyKreskoweTypy_Delete";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The script raises a severity 16 error and rolls back the transaction whenever
            // APP_NAME() is none of S4HSerwis, S4HSerwisApp or SQLRemoting.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AKT_ArtykulyKodyKreskoweTypy_Delete
ON AKT_ArtykulyKodyKreskoweTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AKT_ArtykulyKodyKreskoweTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AKT_ArtykulyKodyKreskoweTypy'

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

            return storedObject;
        }
    }
}
