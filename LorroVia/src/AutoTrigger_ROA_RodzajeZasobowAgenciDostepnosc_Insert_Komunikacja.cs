/*
 * Builds the definition of an SQL Server trigger that runs after rows are inserted into
 * ROA_RodzajeZasobowAgenciDostepnosc. It deletes the KMR_KomunikacjaRekordy entries tagged 'ROA'
 * whose KMR_TabelaID equals a new ROA_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROA_RodzajeZasobowAgenciDostepnosc_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var so = new DBStoredObject();
			// Matches the trigger name written in the CREATE TRIGGER text below.
			so._Name = "AutoTrigger_ROA_RodzajeZasobowAgenciDostepnosc_Insert_Komunikacja";
			so._Typ = DBStoredObjectTypes.TR;
			so._Text = @"
CREATE TRIGGER AutoTrigger_ROA_RodzajeZasobowAgenciDostepnosc_Insert_Komunikacja 
    ON ROA_RodzajeZasobowAgenciDostepnosc AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ROA' AND KMR_TabelaID = ROA_ID

END
";
            return so;
        }
    }
}
