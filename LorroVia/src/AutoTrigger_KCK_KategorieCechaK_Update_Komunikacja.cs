/*
 * Supplies an AFTER UPDATE trigger on KCK_KategorieCechaK that clears the KMR_KomunikacjaRekordy
 * entries of updated rows, doing the same as the insert trigger for this table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny StoredProcedure
    /// AutoTrigger_KCK_KategorieCechaK_Update_Komunikacja
    /// </summary>
    public class AutoTrigger_KCK_KategorieCechaK_Update_Komunikacja
    {
        /// <summary>
        /// Definiuje DBStoredObject
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			var result = new DBStoredObject();
			result._Name = "AutoTrigger_KCK_KategorieCechaK_Update_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the rows' new values, so an update that changes KCK_ID clears the
			// entries for the new ID, not the old one.
			result._Text =  @"
CREATE TRIGGER AutoTrigger_KCK_KategorieCechaK_Update_Komunikacja 
    ON KCK_KategorieCechaK AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KCK' AND KMR_TabelaID = KCK_ID

END
";
			return result;
		}
    }
}
