/*
 * Supplies, as a TR-typed stored object, the CREATE TRIGGER text for an INSTEAD OF DELETE trigger
 * on dbo.PSO_PlatnosciStatusyOnLine that blocks deletes from applications not on its list.
 */
namespace LorroVia
{
	public class AutoTrigger_PSO_PlatnosciStatusyOnLine_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PSO_PlatnosciStatusyOnLine_Delete";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The trigger reads APP_NAME() of the calling connection. Unless that matches one of
			// the three listed application names, it raises a severity-16 error naming the table,
			// rolls back the transaction and returns.
			DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_PSO_PlatnosciStatusyOnLine_Delete
ON dbo.PSO_PlatnosciStatusyOnLine
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PSO_PlatnosciStatusyOnLine'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PSO_PlatnosciStatusyOnLine'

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
			return DBStoredObject;
		}
	}
}
