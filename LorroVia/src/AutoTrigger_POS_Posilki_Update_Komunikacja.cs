/*
 * Builds a TortaDor.DBStoredObject of type TR for an AFTER UPDATE trigger on POS_Posilki. The join
 * uses Inserted, so it matches the POS_ID values as they are after the update, and it deletes
 * KMR_KomunikacjaRekordy rows tagged 'POS' with those IDs.
 */
using TortaDor; 
namespace LorroVia
{ 
    public class AutoTrigger_POS_Posilki_Update_Komunikacja 
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_POS_Posilki_Update_Komunikacja";
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            triggerStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_POS_Posilki_Update_Komunikacja 
    ON POS_Posilki AFTER UPDATE 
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
