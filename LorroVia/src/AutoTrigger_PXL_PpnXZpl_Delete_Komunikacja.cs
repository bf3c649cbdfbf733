/*
 * Builds a new DBStoredObject whose text creates an AFTER DELETE trigger on PXL_PpnXZpl.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PXL_PpnXZpl_Delete_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          sob._Name = "AutoTrigger_PXL_PpnXZpl_Delete_Komunikacja";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // Each deleted row adds one URE_UsunieteRekordy row with the full table name, its PXL_ID
          // and URE_CzyWyslane 0. Unlike the PWM trigger, this one runs no existence check and no
          // KMR delete.
          sob._Text =  
@"CREATE TRIGGER AutoTrigger_PXL_PpnXZpl_Delete_Komunikacja 
    ON PXL_PpnXZpl AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PXL_PpnXZpl', 
        PXL_ID, 
        0 
    FROM Deleted 

END
";
          return sob;
        }
  }
}
