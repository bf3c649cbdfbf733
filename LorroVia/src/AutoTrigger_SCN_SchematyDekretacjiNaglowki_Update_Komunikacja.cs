/*
 * Builds the definition of an after-update trigger on SCN_SchematyDekretacjiNaglowki. For each
 * updated row, the trigger deletes the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'SCN'
 * whose KMR_TabelaID equals its SCN_ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_SCN_SchematyDekretacjiNaglowki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Inserted holds the values after the update, so KMR rows are matched by the new
            // SCN_ID, not the old one.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_SCN_SchematyDekretacjiNaglowki_Update_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_SCN_SchematyDekretacjiNaglowki_Update_Komunikacja 
    ON SCN_SchematyDekretacjiNaglowki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SCN' AND KMR_TabelaID = SCN_ID

END
"
            };

            return obj;
        }
    }
}
