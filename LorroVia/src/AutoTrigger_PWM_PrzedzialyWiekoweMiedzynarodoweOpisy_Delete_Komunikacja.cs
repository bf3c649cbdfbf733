/*
 * Builds a new DBStoredObject whose text creates an AFTER DELETE trigger on
 * PWM_PrzedzialyWiekoweMiedzynarodoweOpisy. The trigger logs deleted PWM_ID values in
 * URE_UsunieteRekordy under the full table name, with URE_CzyWyslane set to 0, and then clears the
 * matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Delete_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          // _Name is the same string as the trigger name in the CREATE TRIGGER text.
          sob._Name = "AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Delete_Komunikacja";
          // The IF EXISTS guards only the INSERT. A delete that removes no rows skips the INSERT
          // but still runs the KMR delete, which then matches nothing.
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
          // always runs and uses the prefix 'PWM'.
          sob._Text =  
@"
CREATE TRIGGER AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Delete_Komunikacja 
    ON PWM_PrzedzialyWiekoweMiedzynarodoweOpisy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy', 
        PWM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy' and URE_TabelaID = PWM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PWM' AND KMR_TabelaID = PWM_ID

END
";
          return sob;
        }
  }
}
