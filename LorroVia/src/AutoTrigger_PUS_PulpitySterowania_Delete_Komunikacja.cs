/*
 * Builds an AFTER DELETE trigger on dbo.PUS_PulpitySterowania as a DBStoredObject of type TR. The
 * trigger records each deleted PUS_ID in URE_UsunieteRekordy with URE_CzyWyslane 0. It then
 * removes the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

	/// <summary>
	/// Klasa tworzy wyzwalacz PUS_PulpitySterowania_Delete_Komunikacja
	/// </summary>
	

namespace LorroVia
{

	public class AutoTrigger_PUS_PulpitySterowania_Delete_Komunikacja
	{
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PUS_PulpitySterowania_Delete_Komunikacja" ;
            // URE rows are tagged with the full name 'PUS_PulpitySterowania', while KMR rows are
            // matched by the short 'PUS'. A DELETE that removes no rows skips the insert, but it
            // still runs the KMR delete, which then matches nothing.
            dbObj._Typ = DBStoredObjectTypes.TR ;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_PUS_PulpitySterowania_Delete_Komunikacja 
    ON dbo.PUS_PulpitySterowania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PUS_PulpitySterowania', 
        PUS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PUS_PulpitySterowania' and URE_TabelaID = PUS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PUS' AND KMR_TabelaID = PUS_ID

END
";

            return dbObj;
        }
    }
}
