/*
 * Builds the stored-object description of an AFTER INSERT trigger on
 * KGO_KontrahenciGrupyXOperatorzyGrupy. For each inserted row, the trigger deletes the
 * KMR_KomunikacjaRekordy entries tagged with table name 'KGO' and that row's KGO_ID. The static
 * method returns a new DBStoredObject with the trigger name and script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The join on Inserted limits the delete to rows of the triggering statement, so
            // entries for other tables or other KGO IDs are left in place.
            dbObj._Text = 
            /* ************************************************************************************* */                        
            /* Insert                                                                                */
            /* ************************************************************************************* */                        
"\r\nCREATE TRIGGER AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Insert_Komunikacja \r\n    ON KGO_KontrahenciGrupyXOperatorzyGrupy AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'KGO' AND KMR_TabelaID = KGO_ID\r\n\r\nEND\r\n";

            return dbObj;
        }
    }
}
