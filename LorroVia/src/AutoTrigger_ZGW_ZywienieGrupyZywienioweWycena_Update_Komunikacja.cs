/*
 * Builds a DBStoredObject holding an AFTER UPDATE trigger on ZGW_ZywienieGrupyZywienioweWycena.
 * Its body matches the insert trigger's, so inserts and updates clear the same
 * KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update_Komunikacja ====================
    
    public class AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The leading blank line is plain whitespace, so CREATE TRIGGER still opens the batch.
            // Inserted holds the post-update rows, and an update that touches no rows deletes
            // nothing.
            dbObj._Text = "\r\n" +
                "CREATE TRIGGER AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update_Komunikacja \r\n" +
                "    ON ZGW_ZywienieGrupyZywienioweWycena AFTER UPDATE \r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "\r\n" +
                "    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
                "    FROM KMR_KomunikacjaRekordy \r\n" +
                "    JOIN Inserted ON KMR_TabelaNazwa = 'ZGW' AND KMR_TabelaID = ZGW_ID\r\n" +
                "\r\n" +
                "END\r\n";

            return dbObj;
        }
    }
}
