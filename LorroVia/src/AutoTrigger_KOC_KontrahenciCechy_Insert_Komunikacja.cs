/*
 * Builds the descriptor for an AFTER INSERT trigger on KOC_KontrahenciCechy that removes every
 * KMR_KomunikacjaRekordy row tagged 'KOC' whose KMR_TabelaID matches an inserted KOC_ID, using one
 * join over Inserted for all rows.
 */
namespace LorroVia
{
  public class AutoTrigger_KOC_KontrahenciCechy_Insert_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_KOC_KontrahenciCechy_Insert_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"CREATE TRIGGER AutoTrigger_KOC_KontrahenciCechy_Insert_Komunikacja \r\n" +
"    ON KOC_KontrahenciCechy AFTER INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN Inserted ON KMR_TabelaNazwa = 'KOC' AND KMR_TabelaID = KOC_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
