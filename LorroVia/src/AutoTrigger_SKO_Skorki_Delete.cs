/*
 * Produces the definition of an INSTEAD OF DELETE trigger on SKO_Skorki. It refuses deletes from
 * any application other than the three service names by raising a severity 16 error, rolling back
 * the transaction and returning. The trigger itself issues no DELETE statement, so for service
 * callers the statement ends without error and the rows stay in the table.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SKO_Skorki_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_SKO_Skorki_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SKO_Skorki_Delete
ON SKO_Skorki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON
";
            dbObj._Text += @"
DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SKO_Skorki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SKO_Skorki'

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
            return dbObj;
        }
    }
}
