using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that logs deleted MAG_Magazyny rows in URE_UsunieteRekordy
    /// for sending to other sites.
    /// </summary>
    public class AutoTrigger_MAG_Magazyny_Delete_Komunikacja
    {
        /// <summary>
        /// Tworzy nowy obiekt bazodanowy: AutoTrigger_MAG_Magazyny_Delete_Komunikacja
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_MAG_Magazyny_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are
            // matched by the short key 'MAG'.
            dbObj._Text =  @"
CREATE TRIGGER AutoTrigger_MAG_Magazyny_Delete_Komunikacja 
    ON MAG_Magazyny AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'MAG_Magazyny', 
        MAG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'MAG_Magazyny' and URE_TabelaID = MAG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'MAG' AND KMR_TabelaID = MAG_ID

END
";

            return dbObj;
        }

    }
}
