/*
 * Builds a DBStoredObject that describes a SQL Server AFTER DELETE trigger as text. The object
 * gets a name, the TR type and the CREATE TRIGGER script, and is then returned for the caller to
 * run.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds the AFTER DELETE trigger for SAU_SposobyAutoryzacjiTransakcji. Only deleted IDs not
    /// already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            STObject._Name = "AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Delete_Komunikacja";
            STObject._Typ = DBStoredObjectTypes.TR;
            // The IF EXISTS guards only the INSERT, because no BEGIN/END follows it. The
            // KMR_KomunikacjaRekordy cleanup runs on every delete and matches the short key 'SAU',
            // not the full table name.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Delete_Komunikacja 
    ON SAU_SposobyAutoryzacjiTransakcji AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SAU_SposobyAutoryzacjiTransakcji', 
        SAU_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SAU_SposobyAutoryzacjiTransakcji' and URE_TabelaID = SAU_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID = SAU_ID

END
";

            return STObject;
        }
    }
}
