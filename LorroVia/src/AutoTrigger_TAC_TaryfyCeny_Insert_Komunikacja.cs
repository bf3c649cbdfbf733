/*
 * Describes an AFTER INSERT trigger on TAC_TaryfyCeny as a stored object: its name, type TR and
 * CREATE TRIGGER text.
 */
namespace LorroVia
{
    public class AutoTrigger_TAC_TaryfyCeny_Insert_Komunikacja
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject lStoredObject = new TortaDor.DBStoredObject();
            lStoredObject._Name = "AutoTrigger_TAC_TaryfyCeny_Insert_Komunikacja";
            lStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join with Inserted deletes each KMR_KomunikacjaRekordy row tagged 'TAC' whose
            // KMR_TabelaID matches any inserted TAC_ID, so multi-row inserts are handled together.
            lStoredObject._Text = @"CREATE TRIGGER AutoTrigger_TAC_TaryfyCeny_Insert_Komunikacja 
    ON TAC_TaryfyCeny AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TAC' AND KMR_TabelaID = TAC_ID

END
";
            return lStoredObject;
        }
    }
}
