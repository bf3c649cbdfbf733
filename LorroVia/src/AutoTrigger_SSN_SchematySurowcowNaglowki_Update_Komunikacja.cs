/*
 * Builds a stored-object record that holds the name, trigger type (TR) and SQL text of an AFTER
 * UPDATE trigger on SSN_SchematySurowcowNaglowki.
 */
namespace LorroVia
{
    public class AutoTrigger_SSN_SchematySurowcowNaglowki_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = @"AutoTrigger_SSN_SchematySurowcowNaglowki_Update_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // After each update, the trigger deletes the KMR_KomunikacjaRekordy rows tagged 'SSN'
            // whose KMR_TabelaID matches an updated row's SSN_ID, using row-level lock hints.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SSN_SchematySurowcowNaglowki_Update_Komunikacja 
    ON SSN_SchematySurowcowNaglowki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSN' AND KMR_TabelaID = SSN_ID

END
";
            return storedObject;
        }
    }
}
