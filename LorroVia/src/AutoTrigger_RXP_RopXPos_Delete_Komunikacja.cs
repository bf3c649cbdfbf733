using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that records removed RXP_RopXPos rows for exchange between
    /// sites.
    /// </summary>
    public class AutoTrigger_RXP_RopXPos_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RXP_RopXPos_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // always runs, and it matches on the short table code 'RXP' rather than on the full
            // table name.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_RXP_RopXPos_Delete_Komunikacja 
    ON RXP_RopXPos AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXP_RopXPos', 
        RXP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXP_RopXPos' and URE_TabelaID = RXP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXP' AND KMR_TabelaID = RXP_ID

END
";
            return storedObject;
        }
    }
}
