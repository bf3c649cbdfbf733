/*
 * Builds a new DBStoredObject whose text creates an AFTER INSERT trigger on
 * dbo.PUO_PulpityObiekty.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PUO_PulpityObiekty_Insert_Komunikacja
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          sob._Name = "AutoTrigger_PUO_PulpityObiekty_Insert_Komunikacja";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // For each inserted row, the trigger deletes the KMR_KomunikacjaRekordy rows tagged with
          // the prefix 'PUO' and that row's PUO_ID.
          sob._Text =  
@"CREATE TRIGGER AutoTrigger_PUO_PulpityObiekty_Insert_Komunikacja 
    ON dbo.PUO_PulpityObiekty AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUO' AND KMR_TabelaID = PUO_ID

END
";
          return sob;
        }
  }
}
