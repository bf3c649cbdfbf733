/*
 * Builds, as a DBStoredObject, an AFTER DELETE trigger on SSS_StanowiskaSprzedazyStruktura that
 * queues deleted IDs in URE_UsunieteRekordy with URE_CzyWyslane set to 0. It also drops the
 * KMR_KomunikacjaRekordy rows stored under the short name SSS for those IDs.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			// _Name repeats the name used in CREATE TRIGGER inside _Text, so a rename has to
			// change both.
			o._Name = "AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Delete_Komunikacja";
			o._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
			// outside that IF and always runs.
			o._Text = @"
CREATE TRIGGER AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Delete_Komunikacja 
    ON SSS_StanowiskaSprzedazyStruktura AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SSS_StanowiskaSprzedazyStruktura', 
        SSS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SSS_StanowiskaSprzedazyStruktura' and URE_TabelaID = SSS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SSS' AND KMR_TabelaID = SSS_ID

END
";

			return o;
		}
	}
}
