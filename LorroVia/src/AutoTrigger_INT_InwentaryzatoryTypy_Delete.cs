/*
 * Supplies an INSTEAD OF DELETE trigger definition for INT_InwentaryzatoryTypy. The trigger blocks
 * deletes issued by any application whose APP_NAME() differs from all three names listed in the
 * script.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Opis obiektu: INT_InwentaryzatoryTypy::Tabela
	/// </summary>
	public class AutoTrigger_INT_InwentaryzatoryTypy_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_INT_InwentaryzatoryTypy_Delete";
			obj._Typ = DBStoredObjectTypes.TR;
			// For any other caller, the trigger raises a severity 16 error that names the table,
			// rolls back the enclosing transaction and returns, so the statement fails.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_INT_InwentaryzatoryTypy_Delete
ON INT_InwentaryzatoryTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'INT_InwentaryzatoryTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'INT_InwentaryzatoryTypy'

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
			return obj;
		}
	}
}
