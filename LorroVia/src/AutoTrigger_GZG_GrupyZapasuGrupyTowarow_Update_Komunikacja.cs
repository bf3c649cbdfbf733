/*
 * Builds the descriptor for an AFTER UPDATE trigger on GZG_GrupyZapasuGrupyTowarow that deletes
 * the 'GZG' KMR_KomunikacjaRekordy rows for the updated rows; because it joins on Inserted, the
 * match uses each row's GZG_ID after the update.
 */
namespace LorroVia
{
  public class AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Update_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Update_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Update_Komunikacja \r\n" +
"    ON GZG_GrupyZapasuGrupyTowarow AFTER UPDATE \r\n" +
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
