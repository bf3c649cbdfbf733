using TortaDor;

namespace LorroVia
{
        /// <summary>
        /// Builds the AFTER DELETE trigger that queues deleted OHM rows for sending and drops their
        /// exchange entries.
        /// </summary>
        public class AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete_Komunikacja
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject resObj = new DBStoredObject();

            resObj._Name = "AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete_Komunikacja";
            resObj._Typ = DBStoredObjectTypes.DBStoredTrigger;

            // The NOT EXISTS test covers the whole deleted set. If any one deleted ID is already
            // queued in URE_UsunieteRekordy, no row from this delete is queued. New queue rows
            // start with URE_CzyWyslane = 0. KMR rows are matched by the short name 'OHM', while
            // URE rows use the full table name.
            resObj._Text = @"CREATE TRIGGER AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete_Komunikacja 
    ON dbo.OHM_OfertyHoteloweMiedzynarodoweOpisy AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'OHM_OfertyHoteloweMiedzynarodoweOpisy' and URE_TabelaID = OHM_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OHM_OfertyHoteloweMiedzynarodoweOpisy', 
        OHM_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OHM' AND KMR_TabelaID = OHM_ID

END
";

            return resObj;
        }

        #endregion

        #region Behavior

        #endregion

        #region State

        #endregion

        #region Dependencies

        #endregion

        #region References

        #endregion
    }
}
