/*
 * Builds the stored-object description of an AFTER UPDATE trigger on
 * KGO_KontrahenciGrupyXOperatorzyGrupy. For each updated row, the trigger deletes the
 * KMR_KomunikacjaRekordy entries tagged 'KGO' with that row's KGO_ID. The static method returns a
 * new DBStoredObject with the trigger name and script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only the new values in Inserted are matched. If an update changes KGO_ID, entries
            // recorded under the old ID are not deleted by this trigger.
            dbObj._Text = 
            /* ************************************************************************************* */                        
            /* Update                                                                                */
            /* ************************************************************************************* */                        
"\r\nCREATE TRIGGER AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Update_Komunikacja \r\n    ON KGO_KontrahenciGrupyXOperatorzyGrupy AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'KGO' AND KMR_TabelaID = KGO_ID\r\n\r\nEND\r\n";

            return dbObj;
        }
    }
}
