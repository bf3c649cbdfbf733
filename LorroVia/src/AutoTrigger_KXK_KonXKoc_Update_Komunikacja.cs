/*
 * Builds the descriptor for an AFTER UPDATE trigger on KXK_KonXKoc that deletes the 'KXK'
 * KMR_KomunikacjaRekordy rows matching the updated rows, joined on Inserted and so on the KXK_ID
 * after the update.
 */
namespace LorroVia
{
  public class AutoTrigger_KXK_KonXKoc_Update_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_KXK_KonXKoc_Update_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_KXK_KonXKoc_Update_Komunikacja \r\n" +
"    ON KXK_KonXKoc AFTER UPDATE \r\n" +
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
