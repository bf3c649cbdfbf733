/*
 * Builds a descriptor for an INSTEAD OF DELETE trigger on UPT_UrzadzeniaProgramowalneTypy that
 * rejects deletes from any session whose APP_NAME() is not one of the three listed application
 * names.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UPT_UrzadzeniaProgramowalneTypy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_UPT_UrzadzeniaProgramowalneTypy_Delete";
            so._Typ = DBStoredObjectTypes.TR;
            // For the other sessions, RAISERROR at severity 16 is followed by ROLLBACK TRAN, which
            // undoes the caller's whole transaction and not just this delete. RETURN then stops
            // the trigger.
            so._Text = 
@"
CREATE TRIGGER AutoTrigger_UPT_UrzadzeniaProgramowalneTypy_Delete
ON UPT_UrzadzeniaProgramowalneTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UPT_UrzadzeniaProgramowalneTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UPT_UrzadzeniaProgramowalneTypy'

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
            return so;
        }

    }

}
