/*
 * Builds the descriptor for an AFTER INSERT trigger on HTP_HistoriaTestowPromocji whose single
 * statement deletes the KMR_KomunikacjaRekordy rows tagged 'HTP' whose KMR_TabelaID equals any
 * inserted HTP_ID, so an empty insert deletes nothing.
 */
namespace LorroVia
{
  public class AutoTrigger_HTP_HistoriaTestowPromocji_Insert_Komunikacja
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_HTP_HistoriaTestowPromocji_Insert_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"CREATE TRIGGER AutoTrigger_HTP_HistoriaTestowPromocji_Insert_Komunikacja \r\n" +
"    ON HTP_HistoriaTestowPromocji AFTER INSERT \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN Inserted ON KMR_TabelaNazwa = 'HTP' AND KMR_TabelaID = HTP_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
