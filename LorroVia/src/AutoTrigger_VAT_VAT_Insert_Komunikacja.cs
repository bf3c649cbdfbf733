/*
 * Defines an AFTER INSERT trigger on VAT_VAT that deletes the KMR_KomunikacjaRekordy entries of
 * the inserted rows.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_VAT_VAT_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_VAT_VAT_Insert_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Entries match on the short name 'VAT' and on KMR_TabelaID equal to an inserted
            // VAT_ID. Entries under other names are left in place.
            obj._Text = "CREATE TRIGGER AutoTrigger_VAT_VAT_Insert_Komunikacja \r\n    ON VAT_VAT AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'VAT\' AND KMR_TabelaID = VAT_ID\r\n\r\nEND\r\n";
            return obj;
        }
    }
}
