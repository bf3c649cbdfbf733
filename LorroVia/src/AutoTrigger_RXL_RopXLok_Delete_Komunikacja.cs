/*
 * Describes a SQL Server AFTER DELETE trigger on RXL_RopXLok as a DBStoredObject holding its name,
 * trigger type and creation script. For the deleted rows, the trigger records each ID in
 * URE_UsunieteRekordy with URE_CzyWyslane 0, then removes their KMR_KomunikacjaRekordy entries.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_RXL_RopXLok_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        { 
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RXL_RopXLok_Delete_Komunikacja";
            // The IF EXISTS guard in the script covers only the INSERT, so the KMR delete runs on
            // every firing and matches nothing when Deleted is empty.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. URE stores the
            // full table name, while KMR uses the short code 'RXL'.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_RXL_RopXLok_Delete_Komunikacja 
    ON RXL_RopXLok AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXL_RopXLok', 
        RXL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXL_RopXLok' and URE_TabelaID = RXL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXL' AND KMR_TabelaID = RXL_ID

END
";
            return storedObject;
        }
    }
}
