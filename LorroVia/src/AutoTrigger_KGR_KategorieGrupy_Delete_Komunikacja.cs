/*
 * Returns the definition of an AFTER DELETE trigger on KGR_KategorieGrupy, packed as a
 * DBStoredObject. The trigger records deleted KGR_ID values in URE_UsunieteRekordy as unsent and
 * removes their KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	public class AutoTrigger_KGR_KategorieGrupy_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			dSO._Name = "AutoTrigger_KGR_KategorieGrupy_Delete_Komunikacja";
			// URE rows and their duplicate check use the full table name, while KMR rows are
			// matched by the short code 'KGR'.
			dSO._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
			// runs regardless of the guard.
			dSO._Text = 
@"
CREATE TRIGGER AutoTrigger_KGR_KategorieGrupy_Delete_Komunikacja 
    ON KGR_KategorieGrupy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KGR_KategorieGrupy', 
        KGR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KGR_KategorieGrupy' and URE_TabelaID = KGR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KGR' AND KMR_TabelaID = KGR_ID

END
";
			return dSO;
		}
	}
}
