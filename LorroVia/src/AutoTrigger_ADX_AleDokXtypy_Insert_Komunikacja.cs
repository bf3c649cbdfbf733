/*
 * Builds the stored-object descriptor for an AFTER INSERT trigger on ADX_AleDokXtypy; the trigger
 * deletes every KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is 'ADX' and whose KMR_TabelaID
 * equals a newly inserted ADX_ID, in one set-based statement.
 */
namespace LorroVia
{
  public class AutoTrigger_ADX_AleDokXtypy_Insert_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_ADX_AleDokXtypy_Insert_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"CREATE TRIGGER AutoTrigger_ADX_AleDokXtypy_Insert_Komunikacja \r\n" +
"    ON ADX_AleDokXtypy AFTER INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN Inserted ON KMR_TabelaNazwa = 'ADX' AND KMR_TabelaID = ADX_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
