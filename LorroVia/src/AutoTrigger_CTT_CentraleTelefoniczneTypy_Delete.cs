/*
 * Supplies the SQL Server text of an INSTEAD OF DELETE trigger on CTT_CentraleTelefoniczneTypy,
 * wrapped in a stored object of type TR that carries the trigger's name.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_CTT_CentraleTelefoniczneTypy_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_CTT_CentraleTelefoniczneTypy_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // A delete is refused unless APP_NAME() of the session is S4HSerwis, S4HSerwisApp or
            // SQLRemoting. For any other application name, RAISERROR severity 16 reports the ban
            // with the table name, and ROLLBACK TRAN undoes the caller's transaction.
            dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_CTT_CentraleTelefoniczneTypy_Delete\r\nON CTT_CentraleTelefoniczneTypy\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'CTT_CentraleTelefoniczneTypy'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'CTT_CentraleTelefoniczneTypy'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n";
            return dbObj;
        }
    }
}
