using TortaDor;
#pragma warning disable 1591

namespace     LorroVia {

/// <summary>
/// Builds the AFTER DELETE trigger for RXB_RopXRozXArt. It records the deleted keys in
/// URE_UsunieteRekordy so that branches learn of the deletion, and it removes the rows'
/// KMR_KomunikacjaRekordy entries.
/// </summary>
public class AutoTrigger_RXB_RopXRozXArt_Delete_Komunikacja{
	public static DBStoredObject CreateStoredObject(){
		DBStoredObject obj = new DBStoredObject();
		obj._Name = "AutoTrigger_RXB_RopXRozXArt_Delete_Komunikacja";
		obj._Typ = DBStoredObjectTypes.TR;
		// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT
		// depends on it; the KMR delete always runs. KMR uses the short name 'RXB', while URE uses
		// the full table name.
		obj._Text = 
@"
CREATE TRIGGER AutoTrigger_RXB_RopXRozXArt_Delete_Komunikacja 
    ON RXB_RopXRozXArt AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXB_RopXRozXArt', 
        RXB_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXB_RopXRozXArt' and URE_TabelaID = RXB_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXB' AND KMR_TabelaID = RXB_ID

END
";
		return obj;
	}
}
} //end of root namespace LorroVia
