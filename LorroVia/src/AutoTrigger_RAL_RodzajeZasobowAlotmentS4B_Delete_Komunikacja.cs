/*
 * Builds the stored definition of an AFTER DELETE trigger for dbo.RAL_RodzajeZasobowAlotmentS4B,
 * stored as a single escaped string.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_RAL_RodzajeZasobowAlotmentS4B_Delete_Komunikacja
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_RAL_RodzajeZasobowAlotmentS4B_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // One URE_UsunieteRekordy row is added per deleted row, holding the name
            // 'RAL_RodzajeZasobowAlotmentS4B', its RAL_ID and URE_CzyWyslane 0. Multi-row deletes
            // are covered because the rows are read from Deleted as a set.
            obj._Text = "CREATE TRIGGER AutoTrigger_RAL_RodzajeZasobowAlotmentS4B_Delete_Komunikacja \r\n    ON dbo.RAL_RodzajeZasobowAlotmentS4B AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'RAL_RodzajeZasobowAlotmentS4B', \r\n        RAL_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
            return obj;
        }

        #endregion Methods
    }
}
