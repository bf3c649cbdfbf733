using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// Builds the AFTER DELETE trigger that queues deleted ARC_ArtykulyCechy ids in
	/// URE_UsunieteRekordy with URE_CzyWyslane 0. It also drops their KMR_KomunikacjaRekordy
	/// entries, which are keyed by the short name 'ARC'.
	/// </summary>
	public class AutoTrigger_ARC_ArtykulyCechy_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			o._Name = "AutoTrigger_ARC_ArtykulyCechy_Delete_Komunikacja";
			o._Typ = DBStoredObjectTypes.TR;
			// The NOT EXISTS check is applied to each deleted id. Ids that are already queued are
			// skipped and the others are inserted. The KMR delete is outside that check and always
			// runs.
			o._Text = 
@"
CREATE TRIGGER AutoTrigger_ARC_ArtykulyCechy_Delete_Komunikacja 
    ON ARC_ArtykulyCechy AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ARC_ArtykulyCechy', 
        D.ARC_ID, 
        0 
    FROM Deleted D
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ARC_ArtykulyCechy' and URE_TabelaID = D.ARC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ARC' AND KMR_TabelaID = ARC_ID

END
";
			return o;
		}
	}
}
