/*
 * Fills a stored-object record with the SQL text of a trigger that, after inserts into
 * IXU_IspXUdh, deletes the KMR_KomunikacjaRekordy rows tagged 'IXU' whose record ID matches a new
 * IXU_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_IXU_IspXUdh_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject oCreatedObject = new TortaDor.DBStoredObject();

            oCreatedObject._Name = "AutoTrigger_IXU_IspXUdh_Insert_Komunikacja";
            oCreatedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inserted holds every row the statement added, so a multi-row insert clears the
            // matching entries for all of them in one delete.
            oCreatedObject._Text = "CREATE TRIGGER AutoTrigger_IXU_IspXUdh_Insert_Komunikacja \r\n    ON IXU_IspXUdh AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'IXU' AND KMR_TabelaID = IXU_ID\r\n\r\nEND\r\n";

            return oCreatedObject;
        }
    }
}
