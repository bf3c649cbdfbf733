namespace LorroVia
{
  public class AutoTrigger_LXP_LokXPrn_Delete_Komunikacja
  {
    /// <summary>
    /// Builds an AFTER DELETE trigger that logs deleted LXP rows to URE_UsunieteRekordy and drops
    /// their pending 'LXP' KMR entries. Only deleted IDs not already in URE_UsunieteRekordy are
    /// inserted.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_LXP_LokXPrn_Delete_Komunikacja";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_LXP_LokXPrn_Delete_Komunikacja \r\n" +
"    ON LXP_LokXPrn AFTER DELETE \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"IF EXISTS(SELECT 1 FROM DELETED)\r\n" +
"    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
"        URE_TabelaNazwa, \r\n" +
"        URE_TabelaID, \r\n" +
"        URE_CzyWyslane)\r\n" +
"    SELECT \r\n" +
"        'LXP_LokXPrn', \r\n" +
"        LXP_ID, \r\n" +
"        0 \r\n" +
"    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'LXP_LokXPrn' and URE_TabelaID = LXP_ID) \r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN DELETED ON KMR_TabelaNazwa = 'LXP' AND KMR_TabelaID = LXP_ID\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
