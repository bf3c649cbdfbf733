using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete_Komunikacja
    /// </summary>
    public class AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete_Komunikacja
    {
        /// <summary>
        /// Tworzy obiekt DBStoredObject dla obiektu AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete_Komunikacja 
        /// </summary>
        /// <returns>Zwraca obiekt DBStoredObject zawierajacy definicje obiektu AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete_Komunikacja</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // Builds an AFTER DELETE trigger on ZHL_ZasobyHandloweLinijki. Only deleted IDs not
            // already in URE_UsunieteRekordy are inserted. Without the BEGIN/END, that IF covers
            // only the INSERT, so the KMR cleanup for 'ZHL' always runs.
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete_Komunikacja 
    ON ZHL_ZasobyHandloweLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZHL_ZasobyHandloweLinijki', 
        ZHL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZHL_ZasobyHandloweLinijki' and URE_TabelaID = ZHL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZHL' AND KMR_TabelaID = ZHL_ID

END
";
            return dbStoredObject;
        }

    }
}
