/*
 * Defines an AFTER DELETE trigger on PRP_PromocjePunktowe. It adds each removed PRP_ID to
 * URE_UsunieteRekordy flagged as not yet sent (0), then deletes the KMR_KomunikacjaRekordy entries
 * tagged 'PRP' whose ID was removed.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_PRP_PromocjePunktowe_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_PRP_PromocjePunktowe_Delete_Komunikacja";
			// URE rows carry the full name 'PRP_PromocjePunktowe', while KMR rows are matched on
			// the prefix 'PRP'. Changing either literal would stop its query from matching.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PRP_PromocjePunktowe_Delete_Komunikacja 
    ON PRP_PromocjePunktowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PRP_PromocjePunktowe', 
        PRP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PRP_PromocjePunktowe' and URE_TabelaID = PRP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PRP' AND KMR_TabelaID = PRP_ID

END
";
			return dbObj;
		}
	}
}
