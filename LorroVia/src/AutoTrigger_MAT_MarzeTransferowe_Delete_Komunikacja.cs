using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that logs deleted MAT_MarzeTransferowe rows in
    /// URE_UsunieteRekordy so the deletion can be sent to other sites.
    /// </summary>
    public class AutoTrigger_MAT_MarzeTransferowe_Delete_Komunikacja
    {
        /// <summary>
        /// Tworzy nowy obiekt bazodanowy: AutoTrigger_MAT_MarzeTransferowe_Delete_Komunikacja
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_MAT_MarzeTransferowe_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            // KMR_KomunikacjaRekordy rows use the short key 'MAT', not the full table name.
            dbObj._Text =  @"
CREATE TRIGGER AutoTrigger_MAT_MarzeTransferowe_Delete_Komunikacja 
    ON MAT_MarzeTransferowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'MAT_MarzeTransferowe', 
        MAT_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'MAT_MarzeTransferowe' and URE_TabelaID = MAT_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'MAT' AND KMR_TabelaID = MAT_ID

END
";

            return dbObj;
        }

    }
}
