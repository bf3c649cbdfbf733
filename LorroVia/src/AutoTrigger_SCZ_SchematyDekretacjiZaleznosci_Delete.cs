/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on
 * SCZ_SchematyDekretacjiZaleznosci. The trigger replaces the delete. A connection whose APP_NAME()
 * is not one of the three service names gets a severity-16 error and a rollback. A service
 * connection reaches the end of the trigger without deleting anything.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SCZ_SchematyDekretacjiZaleznosci_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SCZ_SchematyDekretacjiZaleznosci_Delete";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"
CREATE TRIGGER AutoTrigger_SCZ_SchematyDekretacjiZaleznosci_Delete
ON SCZ_SchematyDekretacjiZaleznosci
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCZ_SchematyDekretacjiZaleznosci'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCZ_SchematyDekretacjiZaleznosci'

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

            return result;
        }

    }
}
