/*
 * Builds the descriptor for an AFTER INSERT trigger on GZG_GrupyZapasuGrupyTowarow that deletes
 * the 'GZG' KMR_KomunikacjaRekordy rows whose KMR_TabelaID matches any inserted GZG_ID; the join
 * with Inserted handles a multi-row insert in one statement.
 */
namespace LorroVia
{
  public class AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Insert_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Insert_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"CREATE TRIGGER AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Insert_Komunikacja \r\n" +
"    ON GZG_GrupyZapasuGrupyTowarow AFTER INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN Inserted ON KMR_TabelaNazwa = 'GZG' AND KMR_TabelaID = GZG_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
