/*
 * Defines an AFTER DELETE trigger on ULO_Ulotki that adds a URE_UsunieteRekordy row for each
 * deleted row.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_ULO_Ulotki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_ULO_Ulotki_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // A row holds the table name, the ULO_ID and URE_CzyWyslane 0. There is no check for
            // an existing entry, so each deleted row always adds one.
            obj._Text = "CREATE TRIGGER AutoTrigger_ULO_Ulotki_Delete_Komunikacja \r\n    ON ULO_Ulotki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'ULO_Ulotki\', \r\n        ULO_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return obj;
        }
    }
}
