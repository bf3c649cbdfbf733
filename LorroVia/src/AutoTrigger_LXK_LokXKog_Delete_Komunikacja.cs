using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that records deleted LXK_LokXKog rows in URE_UsunieteRekordy
    /// for data exchange between sites.
    /// </summary>
    public class AutoTrigger_LXK_LokXKog_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_LXK_LokXKog_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The IF covers only the INSERT. Only deleted IDs not already in URE_UsunieteRekordy
            // are inserted. The KMR cleanup always runs and matches on the short prefix 'LXK', not
            // the full table name.
            dbStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_LXK_LokXKog_Delete_Komunikacja 
    ON LXK_LokXKog AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'LXK_LokXKog', 
        LXK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'LXK_LokXKog' and URE_TabelaID = LXK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'LXK' AND KMR_TabelaID = LXK_ID

END
";

            return dbStoredObject;
        }

    }
}
