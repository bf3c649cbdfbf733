/*
 * Builds a descriptor for a SQL Server trigger of type TR, filled with its name and full CREATE
 * TRIGGER script; the descriptor is only returned, so nothing is executed here.
 */
namespace LorroVia
{
 public class AutoTrigger_CRA_CRMArtykuly_Delete_Komunikacja
 {
  public static TortaDor.DBStoredObject CreateStoredObject()
     {
      TortaDor.DBStoredObject dbObiekt=new TortaDor.DBStoredObject();
      dbObiekt._Name="AutoTrigger_CRA_CRMArtykuly_Delete_Komunikacja";
      dbObiekt._Typ=TortaDor.DBStoredObjectTypes.TR;
      // After any delete on CRA_CRMArtykuly, the trigger copies one URE_UsunieteRekordy row per
      // deleted row from the Deleted pseudo-table, with the flag column set to 0.
      dbObiekt._Text="CREATE TRIGGER AutoTrigger_CRA_CRMArtykuly_Delete_Komunikacja \r\n    ON CRA_CRMArtykuly AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'CRA_CRMArtykuly', \r\n        CRA_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
      return dbObiekt;
     }
 }
}
