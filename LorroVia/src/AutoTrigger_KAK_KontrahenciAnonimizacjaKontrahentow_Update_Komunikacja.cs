/*
 * Supplies the definition of an AFTER UPDATE trigger on KAK_KontrahenciAnonimizacjaKontrahentow
 * that removes the KMR_KomunikacjaRekordy entries of every updated row, so each change clears that
 * row's communication record.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny StoredProcedure
    /// AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update_Komunikacja
    /// </summary>
    public class AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update_Komunikacja
    {
        /// <summary>
        /// Definiuje DBStoredObject
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			var result = new DBStoredObject();
			result._Name = "AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the post-update rows, and KMR entries are matched on the short prefix
			// 'KAK' together with the row's KAK_ID.
			result._Text =  @"
CREATE TRIGGER AutoTrigger_KAK_KontrahenciAnonimizacjaKontrahentow_Update_Komunikacja 
    ON KAK_KontrahenciAnonimizacjaKontrahentow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KAK' AND KMR_TabelaID = KAK_ID

END
";
			return result;
		}
    }
}
