/*
 * Builds the descriptor for an AFTER INSERT trigger on KXK_KonXKoc that deletes every
 * KMR_KomunikacjaRekordy row tagged 'KXK' whose KMR_TabelaID equals an inserted KXK_ID, in one
 * set-based statement.
 */
namespace LorroVia
{
  public class AutoTrigger_KXK_KonXKoc_Insert_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_KXK_KonXKoc_Insert_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"CREATE TRIGGER AutoTrigger_KXK_KonXKoc_Insert_Komunikacja \r\n" +
"    ON KXK_KonXKoc AFTER INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN Inserted ON KMR_TabelaNazwa = 'KXK' AND KMR_TabelaID = KXK_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
