namespace LorroVia
{
  /// <summary>
  /// Trigger na usuwanie dla tabeli WAG_Wagi.
  /// </summary>
  public class AutoTrigger_WAG_Wagi_Delete_Komunikacja
  {
    /// <summary>
    /// Tworzy obiekt zawierajacy definicje procedury w SQL.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      // Same pattern as the other triggers: the name field and the CREATE TRIGGER name must match.
      TortaDor.DBStoredObject lResult = new TortaDor.DBStoredObject();
      lResult._Name = "AutoTrigger_WAG_Wagi_Delete_Komunikacja";
      lResult._Typ = TortaDor.DBStoredObjectTypes.TR;
      // AFTER DELETE, so it runs after the rows are really removed, including deletes done by
      // service connections. Deleted IDs are queued in URE_UsunieteRekordy as not yet sent so they
      // can be sent between sites. Only deleted IDs not already in URE_UsunieteRekordy are
      // inserted. Exchange entries are matched on the short code 'WAG' rather than the full table
      // name.
      lResult._Text =
@"
CREATE TRIGGER AutoTrigger_WAG_Wagi_Delete_Komunikacja 
    ON WAG_Wagi AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'WAG_Wagi', 
        WAG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'WAG_Wagi' and URE_TabelaID = WAG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'WAG' AND KMR_TabelaID = WAG_ID

END
";
      // The caller owns the returned object; a new one is built on every call.
      return lResult;
    }

  }
}
