/*
 * Builds a DBStoredObject holding an INSTEAD OF DELETE trigger on FEL_FunkcjeEkranuListyRachunkow.
 * When APP_NAME() is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, any delete raises a
 * severity 16 error and rolls back the caller's transaction. For those three names the body issues
 * no DELETE, so the trigger itself removes no rows.
 */
using TortaDor;

#pragma warning disable 0219

namespace LorroVia
{
    public class AutoTrigger_FEL_FunkcjeEkranuListyRachunkow_Delete
    {

		public static DBStoredObject CreateStoredObject()
		{
			var vResult = new DBStoredObject();
			vResult._Name = "AutoTrigger_FEL_FunkcjeEkranuListyRachunkow_Delete";
			vResult._Typ = DBStoredObjectTypes.TR;
			vResult._Text = @"
CREATE TRIGGER AutoTrigger_FEL_FunkcjeEkranuListyRachunkow_Delete
ON FEL_FunkcjeEkranuListyRachunkow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FEL_FunkcjeEkranuListyRachunkow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FEL_FunkcjeEkranuListyRachunkow'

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
			return vResult;
		}


    }
}
