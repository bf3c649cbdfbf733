/*
 * Builds the definition of an after-insert trigger on RZR_RezerwacjeZrodla. For each inserted row,
 * the trigger deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'RZR' and whose
 * KMR_TabelaID equals that row's RZR_ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_RZR_RezerwacjeZrodla_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The SQL is only stored in _Text. This method runs nothing against the database.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_RZR_RezerwacjeZrodla_Insert_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"CREATE TRIGGER AutoTrigger_RZR_RezerwacjeZrodla_Insert_Komunikacja 
    ON RZR_RezerwacjeZrodla AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RZR' AND KMR_TabelaID = RZR_ID

END
"
            };

            return obj;
        }
    }
}
