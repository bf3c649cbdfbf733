/*
 * Builds the stored definition of an AFTER DELETE trigger for POR_PodzialyRachunkow, held as one
 * escaped string rather than a verbatim one.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_POR_PodzialyRachunkow_Delete_Komunikacja
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_POR_PodzialyRachunkow_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each deleted row adds one URE_UsunieteRekordy row holding the full table name, its
            // POR_ID and URE_CzyWyslane 0. A delete that removes no rows adds nothing.
            obj._Text = "CREATE TRIGGER AutoTrigger_POR_PodzialyRachunkow_Delete_Komunikacja \r\n    ON POR_PodzialyRachunkow AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'POR_PodzialyRachunkow', \r\n        POR_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return obj;
        }

        #endregion Methods
    }
}
