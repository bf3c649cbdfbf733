/*
 * Returns a TR descriptor whose script, after updates to DOL_DokumentyGrupyWLokalach, removes the
 * KMR_KomunikacjaRekordy entries that refer to the updated rows.
 */
namespace LorroVia
{
 public class AutoTrigger_DOL_DokumentyGrupyWLokalach_Update_Komunikacja
 {
  public static TortaDor.DBStoredObject CreateStoredObject()
     {
      TortaDor.DBStoredObject dbObiekt=new TortaDor.DBStoredObject();
      dbObiekt._Name="AutoTrigger_DOL_DokumentyGrupyWLokalach_Update_Komunikacja";
      dbObiekt._Typ=TortaDor.DBStoredObjectTypes.TR;
      // The join against Inserted covers multi-row updates; matching uses the short tag 'DOL'
      // rather than the full table name used by the delete triggers.
      dbObiekt._Text="\r\nCREATE TRIGGER AutoTrigger_DOL_DokumentyGrupyWLokalach_Update_Komunikacja \r\n    ON DOL_DokumentyGrupyWLokalach AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'DOL' AND KMR_TabelaID = DOL_ID\r\n\r\nEND\r\n";
      return dbObiekt;
     }
 }
}
