/*
 * Returns a stored-object descriptor for a trigger that logs each deleted CRM_CRMNaglowki row, by
 * CRM_ID, into URE_UsunieteRekordy with URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRM_CRMNaglowki_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject DBStoredObjectNew = new DBStoredObject();
            DBStoredObjectNew._Name = "AutoTrigger_CRM_CRMNaglowki_Delete_Komunikacja";
            DBStoredObjectNew._Typ = DBStoredObjectTypes.TR;
            // Selecting from Deleted gives one log row per removed record, so a multi-row delete
            // logs every ID.
            DBStoredObjectNew._Text = "CREATE TRIGGER AutoTrigger_CRM_CRMNaglowki_Delete_Komunikacja \r\n    ON dbo.CRM_CRMNaglowki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'CRM_CRMNaglowki\', \r\n        CRM_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";

            return DBStoredObjectNew;

        }
    }
}
