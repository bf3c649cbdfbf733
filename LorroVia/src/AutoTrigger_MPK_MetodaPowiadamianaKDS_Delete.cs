/*
 * Builds a DBStoredObject of type TR whose script creates an INSTEAD OF DELETE trigger on
 * MPK_MetodaPowiadamianaKDS. When the application name is not one of three listed names, the
 * trigger raises an error and rolls back the transaction. The body never issues a DELETE itself,
 * so for the listed names the rows also stay in place.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_MPK_MetodaPowiadamianaKDS_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();

            so._Name = "AutoTrigger_MPK_MetodaPowiadamianaKDS_Delete";
            so._Typ = DBStoredObjectTypes.TR;
			
				so._Text =
@"
CREATE TRIGGER AutoTrigger_MPK_MetodaPowiadamianaKDS_Delete
ON MPK_MetodaPowiadamianaKDS
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MPK_MetodaPowiadamianaKDS'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MPK_MetodaPowiadamianaKDS'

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
            return so;
        }
    }
}
