/*
 * Builds, without touching the database, a DBStoredObject describing an AFTER DELETE trigger on
 * ZPD_ZamowieniaProdukcjiDostawy. It has the same shape as the ZCL delete trigger but is keyed by
 * ZPD_ID.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZPD_ZamowieniaProdukcjiDostawy_Delete_Komunikacja ====================
    
    public class AutoTrigger_ZPD_ZamowieniaProdukcjiDostawy_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_ZPD_ZamowieniaProdukcjiDostawy_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inserts one URE_UsunieteRekordy row per deleted row, holding the full table name,
            // the ZPD_ID and URE_CzyWyslane 0. A statement deleting three rows adds three entries.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_ZPD_ZamowieniaProdukcjiDostawy_Delete_Komunikacja \r\n" +
                "    ON ZPD_ZamowieniaProdukcjiDostawy AFTER DELETE \r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "\r\n" +
                "    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
                "        URE_TabelaNazwa, \r\n" +
                "        URE_TabelaID, \r\n" +
                "        URE_CzyWyslane)\r\n" +
                "    SELECT \r\n" +
                "        'ZPD_ZamowieniaProdukcjiDostawy', \r\n" +
                "        ZPD_ID, \r\n" +
                "        0 \r\n" +
                "    FROM Deleted \r\n" +
                "\r\n" +
                "END\r\n";

            return dbObj;
        }
    }
}
