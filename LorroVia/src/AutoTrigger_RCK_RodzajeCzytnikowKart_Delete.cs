/*
 * Builds an INSTEAD OF DELETE trigger on RCK_RodzajeCzytnikowKart. The trigger refuses deletes
 * from any connection whose APP_NAME() is not 'S4HSerwis', 'S4HSerwisApp' or 'SQLRemoting'.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_RCK_RodzajeCzytnikowKart_Delete
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_RCK_RodzajeCzytnikowKart_Delete";
            retVal._Typ = DBStoredObjectTypes.TR;
            // For such callers the trigger raises 'Zakaz usuwania danych z tabeli
            // RCK_RodzajeCzytnikowKart' at severity 16, then rolls back the caller's transaction
            // and returns. SET NOCOUNT ON suppresses row-count messages from the trigger.
            retVal._Text = @"
CREATE TRIGGER AutoTrigger_RCK_RodzajeCzytnikowKart_Delete
ON RCK_RodzajeCzytnikowKart
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RCK_RodzajeCzytnikowKart'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RCK_RodzajeCzytnikowKart'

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
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
