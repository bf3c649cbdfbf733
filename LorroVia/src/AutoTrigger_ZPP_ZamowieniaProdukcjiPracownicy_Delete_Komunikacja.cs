/*
 * Builds the stored-object description of an AFTER DELETE trigger on
 * ZPP_ZamowieniaProdukcjiPracownicy. For each deleted row, the trigger inserts a
 * URE_UsunieteRekordy row holding the table name, the row's ZPP_ID and URE_CzyWyslane set to 0.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wyzwalacz AutoTrigger_ZPP_ZamowieniaProdukcjiPracownicy_Delete_Komunikacja
    /// </summary> 
    public class AutoTrigger_ZPP_ZamowieniaProdukcjiPracownicy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbStoredObject = new DBStoredObject();
            // Dane opisowe obiektu - prezentowane na liście obiektów
            _dbStoredObject._Name = "AutoTrigger_ZPP_ZamowieniaProdukcjiPracownicy_Delete_Komunikacja";
            _dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Definicja obiektu
            _dbStoredObject._Text = "CREATE TRIGGER AutoTrigger_ZPP_ZamowieniaProdukcjiPracownicy_Delete_Komunikacja \r\n    ON ZPP_ZamowieniaProdukcjiPracownicy AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'ZPP_ZamowieniaProdukcjiPracownicy\', \r\n        ZPP_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            // The SQL is kept in a regular string with escaped \r\n line breaks, so it yields the
            // same multi-line CREATE TRIGGER text the verbatim strings give.
            return _dbStoredObject;
        }
    }
}
