/*
 * Builds the DBStoredObject for an INSTEAD OF DELETE trigger on TSZ_TypySystemowZewnetrznych. The
 * trigger contains no DELETE statement, so rows of this table are never removed through it.
 * Callers outside the three listed applications get a severity 16 error and a rolled-back
 * transaction.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TSZ_TypySystemowZewnetrznych_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject ret = new DBStoredObject();
            ret._Name = "AutoTrigger_TSZ_TypySystemowZewnetrznych_Delete";
            ret._Typ = DBStoredObjectTypes.TR;
            // For the three listed application names the delete statement completes without error
            // but removes no rows.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_TSZ_TypySystemowZewnetrznych_Delete
ON TSZ_TypySystemowZewnetrznych
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TSZ_TypySystemowZewnetrznych'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TSZ_TypySystemowZewnetrznych'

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
            return ret;

        }
    }
}
