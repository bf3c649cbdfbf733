/*
 * Builds the definition of an AFTER INSERT trigger on RPC_RodzajePobytuCenniki and returns it as a
 * DBStoredObject holding its name, trigger type and SQL text.
 */
using TortaDor;

namespace LorroVia
{
    // Trigger dla tabeli RPC_RodzajePobytuCenniki dla operacj: INSERT

    public class AutoTrigger_RPC_RodzajePobytuCenniki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_RPC_RodzajePobytuCenniki_Insert_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            // For each inserted RPC_ID, the trigger deletes KMR_KomunikacjaRekordy rows matched by
            // the short prefix 'RPC' and that ID, taking row locks.
            so._Text = @"CREATE TRIGGER AutoTrigger_RPC_RodzajePobytuCenniki_Insert_Komunikacja 
    ON RPC_RodzajePobytuCenniki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RPC' AND KMR_TabelaID = RPC_ID

END
";
            return so;
        }
    }
}
