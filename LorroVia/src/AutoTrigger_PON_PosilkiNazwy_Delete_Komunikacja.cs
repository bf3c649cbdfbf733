using TortaDor;

namespace LorroVia {
  /// <summary>
  /// Supplies an AFTER DELETE trigger that records deleted PON_PosilkiNazwy rows for branch
  /// synchronisation.
  /// </summary>
  public class AutoTrigger_PON_PosilkiNazwy_Delete_Komunikacja {

    /// <summary>
    /// Metoda zwraca obiekt DBStoredObject z danymi charakterystycznymi dla obiektu AutoTrigger_PON_PosilkiNazwy_Delete_Komunikacja
    /// </summary>
    /// <returns>Obiekt DBStoredObject zawierający wszystkie informacje na temat bazowego obiektu bazy</returns>
    public static DBStoredObject CreateStoredObject() {
      DBStoredObject result = new DBStoredObject();
      result._Name = "AutoTrigger_PON_PosilkiNazwy_Delete_Komunikacja";
      result._Typ = DBStoredObjectTypes.TR;
      // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are matched by
      // the short prefix 'PON', not the full table name.
      result._Text = "\r\n" + "CREATE TRIGGER AutoTrigger_PON_PosilkiNazwy_Delete_Komunikacja \r\n    ON PON_PosilkiNazwy AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'PON_PosilkiNazwy', \r\n        PON_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PON_PosilkiNazwy' and URE_TabelaID = PON_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'PON' AND KMR_TabelaID = PON_ID\r\n\r\nEND\r\n";
      return result;
    }
  }
}
