/*
 * Builds the definition of an after-insert trigger on SCN_SchematyDekretacjiNaglowki. For each
 * inserted row, the trigger deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'SCN'
 * and whose KMR_TabelaID equals that row's SCN_ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_SCN_SchematyDekretacjiNaglowki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The SQL is only stored in _Text. This method does not execute the trigger text or
            // create the trigger.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_SCN_SchematyDekretacjiNaglowki_Insert_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"CREATE TRIGGER AutoTrigger_SCN_SchematyDekretacjiNaglowki_Insert_Komunikacja 
    ON SCN_SchematyDekretacjiNaglowki AFTER INSERT 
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
