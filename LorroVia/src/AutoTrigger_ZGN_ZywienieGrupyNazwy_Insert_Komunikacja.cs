/*
 * Returns a description of a SQL Server trigger that, after rows are inserted into
 * ZGN_ZywienieGrupyNazwy, deletes the KMR_KomunikacjaRekordy rows tagged 'ZGN' whose KMR_TabelaID
 * equals one of the new ZGN_ID values.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    public class AutoTrigger_ZGN_ZywienieGrupyNazwy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZGN_ZywienieGrupyNazwy_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The pieces are joined with CR and LF, giving CRLF line breaks; Inserted holds every
            // row of the statement, so a multi-row insert clears all matches at once.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_ZGN_ZywienieGrupyNazwy_Insert_Komunikacja \r" +
                "\n    ON ZGN_ZywienieGrupyNazwy AFTER INSERT \r" +
                "\nAS\r" +
                "\nBEGIN\r" +
                "\n\r" +
                "\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r" +
                "\n    FROM KMR_KomunikacjaRekordy \r" +
                "\n    JOIN Inserted ON KMR_TabelaNazwa = \'ZGN\' AND KMR_TabelaID = ZGN_ID\r" +
                "\n\r" +
                "\nEND\r" +
                "\n";
            return dbObj;
        }
    }
}
