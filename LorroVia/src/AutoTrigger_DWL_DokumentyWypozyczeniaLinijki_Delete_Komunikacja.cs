/*
 * Produces a TR descriptor for an AFTER DELETE trigger on DWL_DokumentyWypozyczeniaLinijki, built
 * the same way as the CRA_CRMArtykuly one; the caller receives the script text and is responsible
 * for running it.
 */
namespace LorroVia
{
 public class AutoTrigger_DWL_DokumentyWypozyczeniaLinijki_Delete_Komunikacja
 {
  public static TortaDor.DBStoredObject CreateStoredObject()
     {
      TortaDor.DBStoredObject dbObiekt=new TortaDor.DBStoredObject();
      dbObiekt._Name="AutoTrigger_DWL_DokumentyWypozyczeniaLinijki_Delete_Komunikacja";
      dbObiekt._Typ=TortaDor.DBStoredObjectTypes.TR;
      // Each row in Deleted yields one URE_UsunieteRekordy record, so deleting three rows adds
      // three records, each keyed by DWL_ID and flagged 0.
      dbObiekt._Text="CREATE TRIGGER AutoTrigger_DWL_DokumentyWypozyczeniaLinijki_Delete_Komunikacja \r\n    ON DWL_DokumentyWypozyczeniaLinijki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'DWL_DokumentyWypozyczeniaLinijki', \r\n        DWL_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
      return dbObiekt;
     }
 }
}
