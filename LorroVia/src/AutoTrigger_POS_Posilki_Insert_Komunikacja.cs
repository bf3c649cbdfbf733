/*
 * Builds a TortaDor.DBStoredObject of type TR whose text defines an AFTER INSERT trigger on
 * POS_Posilki. The trigger deletes each KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is 'POS'
 * and whose KMR_TabelaID matches the POS_ID of an inserted row.
 */
using TortaDor; 
namespace LorroVia
{ 
    public class AutoTrigger_POS_Posilki_Insert_Komunikacja 
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_POS_Posilki_Insert_Komunikacja";
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            triggerStoredObject._Text =
@"CREATE TRIGGER AutoTrigger_POS_Posilki_Insert_Komunikacja 
    ON POS_Posilki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'POS' AND KMR_TabelaID = POS_ID

END
";
            return triggerStoredObject;
        }
    } 
}
