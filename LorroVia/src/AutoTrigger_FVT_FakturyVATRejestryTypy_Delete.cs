/*
 * Builds a DBStoredObject of type TR with the SQL of an INSTEAD OF DELETE trigger on
 * FVT_FakturyVATRejestryTypy and returns it.
 */
using TortaDor;
namespace LorroVia
{
	///<summary>
	///Autogenerowany trigger
	///<para>AutoTrigger_FVT_FakturyVATRejestryTypy_Delete</para>
	///</summary>
	public class AutoTrigger_FVT_FakturyVATRejestryTypy_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_FVT_FakturyVATRejestryTypy_Delete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// APP_NAME() is compared with three application names; any other caller gets a
			// severity 16 error naming the table, and the transaction is rolled back before the
			// trigger returns.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVT_FakturyVATRejestryTypy_Delete
ON FVT_FakturyVATRejestryTypy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVT_FakturyVATRejestryTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVT_FakturyVATRejestryTypy'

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
 
			return dbObj;
		}
	}
}
