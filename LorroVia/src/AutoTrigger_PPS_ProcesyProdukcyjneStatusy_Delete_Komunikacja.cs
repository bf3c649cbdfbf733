/*
 * Builds the definition of an AFTER DELETE trigger on PPS_ProcesyProdukcyjneStatusy as a
 * DBStoredObject of type TR. The trigger first records each deleted PPS_ID in URE_UsunieteRekordy
 * with URE_CzyWyslane set to 0. It then removes the KMR_KomunikacjaRekordy rows for the same IDs.
 */
using TortaDor;

namespace LorroVia

{
  public class AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Delete_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      // _Name is the same string as the trigger name in the CREATE TRIGGER text, so a rename must
      // change both.
      _DBStoredObject._Name = "AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Delete_Komunikacja";
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // Only deleted IDs not already in URE_UsunieteRekordy are inserted. URE uses the full
      // table name while KMR uses the short tag.
      _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Delete_Komunikacja 
    ON PPS_ProcesyProdukcyjneStatusy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PPS_ProcesyProdukcyjneStatusy', 
        PPS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PPS_ProcesyProdukcyjneStatusy' and URE_TabelaID = PPS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PPS' AND KMR_TabelaID = PPS_ID

END
";
      return _DBStoredObject;
    }
  }
}
