/*
 * Returns the definition of an INSTEAD OF DELETE trigger on TNW_TabeleNadawanieWartosciKlucza that
 * refuses deletes from every caller except the three service application names.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_TNW_TabeleNadawanieWartosciKlucza_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject _result = new DBStoredObject();
			_result._Name = "AutoTrigger_TNW_TabeleNadawanieWartosciKlucza_Delete";
			_result._Typ  = DBStoredObjectTypes.TR;
			// The trigger replaces the delete and holds no DELETE of its own, so service callers
			// that pass the check remove no rows. Other callers get a severity 16 error and a
			// rollback.
			_result._Text = @"
CREATE TRIGGER AutoTrigger_TNW_TabeleNadawanieWartosciKlucza_Delete
ON TNW_TabeleNadawanieWartosciKlucza
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TNW_TabeleNadawanieWartosciKlucza'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TNW_TabeleNadawanieWartosciKlucza'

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
			return _result;
		}
	}
}
