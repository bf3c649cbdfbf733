/*
 * Returns a description of a SQL Server trigger that, after a delete from
 * ZON_ZapytaniaOfertoweNaglowki, records each removed row in URE_UsunieteRekordy; the CR and LF
 * pieces give the stored script CRLF line breaks.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    public class AutoTrigger_ZON_ZapytaniaOfertoweNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZON_ZapytaniaOfertoweNaglowki_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The SELECT from Deleted adds one URE row per deleted row, with the full table name
            // rather than a three-letter tag, the deleted ZON_ID, and URE_CzyWyslane set to 0;
            // deleting zero rows adds nothing.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_ZON_ZapytaniaOfertoweNaglowki_Delete_Komunikacja \r" +
                "\n    ON ZON_ZapytaniaOfertoweNaglowki AFTER DELETE \r" +
                "\nAS\r" +
                "\nBEGIN\r" +
                "\n\r" +
                "\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r" +
                "\n        URE_TabelaNazwa, \r" +
                "\n        URE_TabelaID, \r" +
                "\n        URE_CzyWyslane)\r" +
                "\n    SELECT \r" +
                "\n        \'ZON_ZapytaniaOfertoweNaglowki\', \r" +
                "\n        ZON_ID, \r" +
                "\n        0 \r" +
                "\n    FROM Deleted \r" +
                "\n\r" +
                "\nEND\r" +
                "\n";
            return dbObj;
        }
    }
}
