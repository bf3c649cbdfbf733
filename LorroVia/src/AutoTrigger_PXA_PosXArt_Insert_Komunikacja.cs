/*
 * Builds a new DBStoredObject whose text creates an AFTER INSERT trigger on PXA_PosXArt.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PXA_PosXArt_Insert_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          sob._Name = "AutoTrigger_PXA_PosXArt_Insert_Komunikacja";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // Each inserted PXA_ID removes its KMR_KomunikacjaRekordy rows tagged 'PXA'; the update
          // trigger for this table runs the same delete.
          sob._Text =  
@"CREATE TRIGGER AutoTrigger_PXA_PosXArt_Insert_Komunikacja 
    ON PXA_PosXArt AFTER INSERT 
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
