/*
 * Builds an INSTEAD OF DELETE trigger on FER_FunkcjeEkranuRachunku that rejects deletes from any
 * connection whose APP_NAME() is not one of three listed values.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_FER_FunkcjeEkranuRachunku_Delete
{

    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject st = new DBStoredObject();
        st._Name = "AutoTrigger_FER_FunkcjeEkranuRachunku_Delete";
        st._Typ = DBStoredObjectTypes.TR;
        // RAISERROR at severity 16 returns an error to the caller, and ROLLBACK TRAN undoes the
        // whole enclosing transaction, not just this delete.
        st._Text = @"
CREATE TRIGGER AutoTrigger_FER_FunkcjeEkranuRachunku_Delete
ON FER_FunkcjeEkranuRachunku
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FER_FunkcjeEkranuRachunku'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FER_FunkcjeEkranuRachunku'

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
        return st;
    }

}

}
