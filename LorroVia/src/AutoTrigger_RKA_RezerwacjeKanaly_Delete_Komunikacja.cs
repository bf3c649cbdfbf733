/*
 * Supplies, as a TR-typed stored object, the CREATE TRIGGER text for an AFTER DELETE trigger on
 * RKA_RezerwacjeKanaly.
 */
namespace LorroVia
{
	public class AutoTrigger_RKA_RezerwacjeKanaly_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_RKA_RezerwacjeKanaly_Delete_Komunikacja";
			// In the trigger text below, IF EXISTS guards only the INSERT, and the KMR delete
			// matches on prefix 'RKA'. Example: deleting unlogged ID 12 adds URE row
			// ('RKA_RezerwacjeKanaly', 12, 0) and removes KMR row ('RKA', 12).
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RKA_RezerwacjeKanaly_Delete_Komunikacja 
    ON RKA_RezerwacjeKanaly AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RKA_RezerwacjeKanaly', 
        RKA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RKA_RezerwacjeKanaly' and URE_TabelaID = RKA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RKA' AND KMR_TabelaID = RKA_ID

END
";
			return DBStoredObject;
		}
	}
}
