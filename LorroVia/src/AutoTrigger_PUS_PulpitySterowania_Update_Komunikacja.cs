/*
 * Builds a new DBStoredObject whose text creates an AFTER UPDATE trigger on
 * dbo.PUS_PulpitySterowania.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PUS_PulpitySterowania_Update_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          sob._Name = "AutoTrigger_PUS_PulpitySterowania_Update_Komunikacja";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // Inserted holds the rows' new values, so the KMR_KomunikacjaRekordy rows tagged 'PUS'
          // are deleted by the PUS_ID each row has after the update.
          sob._Text =  
@"CREATE TRIGGER AutoTrigger_PUS_PulpitySterowania_Update_Komunikacja 
    ON dbo.PUS_PulpitySterowania AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUS' AND KMR_TabelaID = PUS_ID

END
";
          return sob;
        }
  }
}
