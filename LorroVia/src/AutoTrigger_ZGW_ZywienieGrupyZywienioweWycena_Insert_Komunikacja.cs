/*
 * Builds a DBStoredObject holding an AFTER INSERT trigger on ZGW_ZywienieGrupyZywienioweWycena;
 * the method only fills and returns the object.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert_Komunikacja ====================
    
    public class AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is the short tag 'ZGW'
            // and whose KMR_TabelaID matches an inserted ZGW_ID. Inserting ZGW_ID 12 removes any
            // ('ZGW', 12) row.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Insert_Komunikacja \r\n" +
                "    ON ZGW_ZywienieGrupyZywienioweWycena AFTER INSERT \r\n" +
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
