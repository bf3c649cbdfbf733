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
            resObj._Typ = DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. New queue rows
            // start with URE_CzyWyslane = 0. KMR rows are matched by the short name 'OHM', while
            // URE rows use the full table name.
            resObj._Text = @"CREATE TRIGGER AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Delete_Komunikacja 
    ON dbo.OHM_OfertyHoteloweMiedzynarodoweOpisy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OHM_OfertyHoteloweMiedzynarodoweOpisy', 
        OHM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OHM_OfertyHoteloweMiedzynarodoweOpisy' and URE_TabelaID = OHM_ID)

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
