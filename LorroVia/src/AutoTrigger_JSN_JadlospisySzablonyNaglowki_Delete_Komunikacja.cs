using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny StoredProcedure
    /// AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete_Komunikacja
    /// </summary>
    public class AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete_Komunikacja
    {
        /// <summary>
        /// Definiuje DBStoredObject
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			// Builds the AFTER DELETE trigger that records deleted JSN rows in URE_UsunieteRekordy
			// as unsent (CzyWyslane 0) and clears their KMR_KomunikacjaRekordy entries. Only
			// deleted IDs not already in URE_UsunieteRekordy are inserted. URE stores the full
			// table name, while KMR uses the prefix 'JSN'.
			var result = new DBStoredObject();
			result._Name = "AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			result._Text =  @"
CREATE TRIGGER AutoTrigger_JSN_JadlospisySzablonyNaglowki_Delete_Komunikacja 
    ON JSN_JadlospisySzablonyNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'JSN_JadlospisySzablonyNaglowki', 
        JSN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'JSN_JadlospisySzablonyNaglowki' and URE_TabelaID = JSN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'JSN' AND KMR_TabelaID = JSN_ID

END
";
			return result;
		}
    }
}
