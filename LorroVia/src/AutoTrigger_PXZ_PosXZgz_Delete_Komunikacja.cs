using TortaDor;

namespace LorroVia
{
  /// <summary>
  /// Builds the AFTER DELETE trigger that queues deleted PXZ_PosXZgz IDs for sending and drops
  /// their KMR_KomunikacjaRekordy entries.
  /// </summary>
  public class AutoTrigger_PXZ_PosXZgz_Delete_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          sob._Name = "AutoTrigger_PXZ_PosXZgz_Delete_Komunikacja";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // The IF NOT EXISTS covers only the INSERT. Only deleted IDs not already in
          // URE_UsunieteRekordy are inserted. The KMR delete always runs and matches on the short
          // prefix 'PXZ', not the full table name.
          sob._Text =  
@"
CREATE TRIGGER AutoTrigger_PXZ_PosXZgz_Delete_Komunikacja 
    ON PXZ_PosXZgz AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PXZ_PosXZgz', 
        PXZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PXZ_PosXZgz' and URE_TabelaID = PXZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PXZ' AND KMR_TabelaID = PXZ_ID

END
";
          // The returned object only carries the trigger's name, type and SQL text.
          return sob;
        }
  }
}
