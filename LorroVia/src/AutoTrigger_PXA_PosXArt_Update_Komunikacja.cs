/*
 * Builds a new DBStoredObject whose text creates an AFTER UPDATE trigger on PXA_PosXArt.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PXA_PosXArt_Update_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          sob._Name = "AutoTrigger_PXA_PosXArt_Update_Komunikacja";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // The KMR delete matches the post-update PXA_ID from Inserted and uses the same 'PXA'
          // prefix as the insert trigger, so both triggers clear the same records.
          sob._Text =  
@"
CREATE TRIGGER AutoTrigger_PXA_PosXArt_Update_Komunikacja 
    ON PXA_PosXArt AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PXA' AND KMR_TabelaID = PXA_ID

END
";
          return sob;
        }
  }
}
