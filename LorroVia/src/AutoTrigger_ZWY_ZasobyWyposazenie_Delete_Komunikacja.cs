using TortaDor;

namespace LorroVia
{

    /// <summary>
    /// Builds an AFTER DELETE trigger that logs deleted ZWY_ZasobyWyposazenie rows and drops their
    /// KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_ZWY_ZasobyWyposazenie_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
        	DBStoredObject theStoredObject = new DBStoredObject();
        	theStoredObject._Name = "AutoTrigger_ZWY_ZasobyWyposazenie_Delete_Komunikacja";
            theStoredObject._Typ = DBStoredObjectTypes.TR;
            // The IF NOT EXISTS guards only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted. KMR rows use the short prefix 'ZWY', not the full
            // table name.
            theStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZWY_ZasobyWyposazenie_Delete_Komunikacja 
    ON ZWY_ZasobyWyposazenie AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZWY_ZasobyWyposazenie', 
        ZWY_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZWY_ZasobyWyposazenie' and URE_TabelaID = ZWY_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZWY' AND KMR_TabelaID = ZWY_ID

END
";
            return theStoredObject;
		}
	}
}
