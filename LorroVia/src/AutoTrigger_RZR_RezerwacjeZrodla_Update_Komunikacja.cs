/*
 * Builds the definition of an after-update trigger on RZR_RezerwacjeZrodla. For each updated row,
 * the trigger deletes the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'RZR' whose
 * KMR_TabelaID equals its RZR_ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_RZR_RezerwacjeZrodla_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Inserted holds the values after the update, so rows are matched by the new RZR_ID.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_RZR_RezerwacjeZrodla_Update_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_RZR_RezerwacjeZrodla_Update_Komunikacja 
    ON RZR_RezerwacjeZrodla AFTER UPDATE 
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
