/*
 * Defines an AFTER DELETE trigger on PUK_PulpityKomendyObiektow. When DELETED is not empty, it
 * writes one unsent URE_UsunieteRekordy row per removed PUK_ID, then drops KMR_KomunikacjaRekordy
 * rows tagged 'PUK' for those IDs.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_PUK_PulpityKomendyObiektow_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_PUK_PulpityKomendyObiektow_Delete_Komunikacja";
			// Only the INSERT sits under IF EXISTS; the KMR delete runs on every firing. Deleting
			// IDs 5 and 6 together adds two URE rows, minus any already recorded.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PUK_PulpityKomendyObiektow_Delete_Komunikacja 
    ON PUK_PulpityKomendyObiektow AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PUK_PulpityKomendyObiektow', 
        PUK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PUK_PulpityKomendyObiektow' and URE_TabelaID = PUK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PUK' AND KMR_TabelaID = PUK_ID

END
";
			return dbObj;
		}
	}
}
