/*
 * Builds the definition of an SQL Server trigger that runs after rows are deleted from
 * RML_RaportyMakraLinijki. It logs each deleted RML_ID in URE_UsunieteRekordy as unsent
 * (URE_CzyWyslane 0), then drops the matching KMR_KomunikacjaRekordy entries.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RML_RaportyMakraLinijki_Delete_Komunikacja
    {
        /// <summary>
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var so = new DBStoredObject();
			so._Name = "AutoTrigger_RML_RaportyMakraLinijki_Delete_Komunikacja";
			so._Typ = DBStoredObjectTypes.TR;
			// URE rows are keyed by the full table name, but KMR rows are matched by the short tag
			// 'RML'. The IF EXISTS guards only the INSERT; when Deleted is empty, the DELETE's
			// join simply removes nothing.
			so._Text = @"
CREATE TRIGGER AutoTrigger_RML_RaportyMakraLinijki_Delete_Komunikacja 
    ON RML_RaportyMakraLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RML_RaportyMakraLinijki', 
        RML_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RML_RaportyMakraLinijki' and URE_TabelaID = RML_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RML' AND KMR_TabelaID = RML_ID

END
";
            return so;
        }
    }
}
