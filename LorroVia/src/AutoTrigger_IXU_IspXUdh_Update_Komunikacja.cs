/*
 * Fills a stored-object record with the SQL text of a trigger that, after updates to IXU_IspXUdh,
 * deletes the KMR_KomunikacjaRekordy rows tagged 'IXU' whose record ID matches an updated row.
 */
namespace LorroVia
{
    public class AutoTrigger_IXU_IspXUdh_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject oCreatedObject = new TortaDor.DBStoredObject();

            oCreatedObject._Name = "AutoTrigger_IXU_IspXUdh_Update_Komunikacja";
            oCreatedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // In an AFTER UPDATE trigger, Inserted holds the post-update values, so rows are
            // matched on each row's new IXU_ID.
            oCreatedObject._Text = "\r\nCREATE TRIGGER AutoTrigger_IXU_IspXUdh_Update_Komunikacja \r\n    ON IXU_IspXUdh AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'IXU' AND KMR_TabelaID = IXU_ID\r\n\r\nEND\r\n";

            return oCreatedObject;
        }
    }
}
