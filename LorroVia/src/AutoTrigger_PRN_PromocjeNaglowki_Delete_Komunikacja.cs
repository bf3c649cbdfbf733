/*
 * Produces an AFTER DELETE trigger on PRN_PromocjeNaglowki. It queues each deleted PRN_ID in
 * URE_UsunieteRekordy under the full table name with URE_CzyWyslane 0, and removes
 * KMR_KomunikacjaRekordy rows tagged with the short prefix 'PRN' for the same IDs.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_PRN_PromocjeNaglowki_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_PRN_PromocjeNaglowki_Delete_Komunikacja";
			// The IF EXISTS has no BEGIN, so it guards only the INSERT. The KMR delete runs on
			// every firing, and on an empty DELETED set its join matches nothing.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// This runs after the INSTEAD OF trigger's own DELETE. Only deleted IDs not already
			// in URE_UsunieteRekordy are inserted.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_PRN_PromocjeNaglowki_Delete_Komunikacja 
    ON dbo.PRN_PromocjeNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PRN_PromocjeNaglowki', 
        PRN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PRN_PromocjeNaglowki' and URE_TabelaID = PRN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PRN' AND KMR_TabelaID = PRN_ID

END
";
			return dbObj;
		}
	}
}
