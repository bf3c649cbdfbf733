/*
 * Builds the descriptor for an AFTER INSERT trigger on LXA_LalXArt that deletes every
 * KMR_KomunikacjaRekordy row tagged 'LXA' whose KMR_TabelaID equals an inserted LXA_ID, handling
 * all inserted rows in one join.
 */
namespace LorroVia
{
  public class AutoTrigger_LXA_LalXArt_Insert_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_LXA_LalXArt_Insert_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"CREATE TRIGGER AutoTrigger_LXA_LalXArt_Insert_Komunikacja \r\n" +
"    ON LXA_LalXArt AFTER INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN Inserted ON KMR_TabelaNazwa = 'LXA' AND KMR_TabelaID = LXA_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
