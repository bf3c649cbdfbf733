/*
 * Supplies the descriptor for an INSTEAD OF DELETE trigger on LOP_LogPoziomyInformacji. For any
 * session whose APP_NAME() is not one of three listed names, it raises a severity-16 error and
 * rolls back. The trigger has no DELETE of its own and replaces the delete, so for listed sessions
 * the statement finishes without any row being removed.
 */
namespace LorroVia
{
  public class AutoTrigger_LOP_LogPoziomyInformacji_Delete
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_LOP_LogPoziomyInformacji_Delete";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_LOP_LogPoziomyInformacji_Delete\r\n" +
"ON LOP_LogPoziomyInformacji\r\n" +
"INSTEAD OF DELETE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'LOP_LogPoziomyInformacji'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'LOP_LogPoziomyInformacji'\r\n" +
"\r\n" +
"DECLARE @AppName NVARCHAR(50) \r\n" +
"SET @AppName = APP_NAME() \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n" +
"  RAISERROR(@komunikat, 16, 1)\r\n" +
"  ROLLBACK TRAN\r\n" +
"  RETURN\r\n" +
"  END\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
