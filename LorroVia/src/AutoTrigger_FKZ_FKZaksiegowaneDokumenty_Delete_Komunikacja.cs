/*
 * Builds the stored-object definition of an AFTER DELETE trigger on FKZ_FKZaksiegowaneDokumenty
 * that logs removed rows in URE_UsunieteRekordy.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_FKZ_FKZaksiegowaneDokumenty_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_FKZ_FKZaksiegowaneDokumenty_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Each deleted row yields one log row holding the table name, its FKZ_ID and
            // URE_CzyWyslane 0. The same ID is logged again if it was deleted before.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_FKZ_FKZaksiegowaneDokumenty_Delete_Komunikacja \r\n    ON FKZ_FKZaksiegowaneDokumenty AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'FKZ_FKZaksiegowaneDokumenty', \r\n        FKZ_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
