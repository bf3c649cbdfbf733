/*
 * Builds, without touching the database, a DBStoredObject that describes an AFTER DELETE trigger
 * on ZCL_ZamowieniaCentralneLinijki. CreateStoredObject only fills the object's name, type and SQL
 * text, then returns it.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZCL_ZamowieniaCentralneLinijki_Delete_Komunikacja ====================
    
    public class AutoTrigger_ZCL_ZamowieniaCentralneLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_ZCL_ZamowieniaCentralneLinijki_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each deleted row, including every row of a multi-row delete, adds one
            // URE_UsunieteRekordy row with the literal table name, its ZCL_ID and URE_CzyWyslane
            // 0. Deleting ids 7 and 9 adds two rows, and a delete that matches nothing adds none.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_ZCL_ZamowieniaCentralneLinijki_Delete_Komunikacja \r\n" +
                "    ON ZCL_ZamowieniaCentralneLinijki AFTER DELETE \r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "\r\n" +
                "    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
                "        URE_TabelaNazwa, \r\n" +
                "        URE_TabelaID, \r\n" +
                "        URE_CzyWyslane)\r\n" +
                "    SELECT \r\n" +
                "        'ZCL_ZamowieniaCentralneLinijki', \r\n" +
                "        ZCL_ID, \r\n" +
                "        0 \r\n" +
                "    FROM Deleted \r\n" +
                "\r\n" +
                "END\r\n";

            return dbObj;
        }
    }
}
