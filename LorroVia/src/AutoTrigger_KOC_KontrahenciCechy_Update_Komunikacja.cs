/*
 * Builds the descriptor for an AFTER UPDATE trigger on KOC_KontrahenciCechy that removes the 'KOC'
 * KMR_KomunikacjaRekordy rows for the updated rows; it joins on Inserted, so the KOC_ID values
 * after the update are used.
 */
namespace LorroVia
{
  public class AutoTrigger_KOC_KontrahenciCechy_Update_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_KOC_KontrahenciCechy_Update_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_KOC_KontrahenciCechy_Update_Komunikacja \r\n" +
"    ON KOC_KontrahenciCechy AFTER UPDATE \r\n" +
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
