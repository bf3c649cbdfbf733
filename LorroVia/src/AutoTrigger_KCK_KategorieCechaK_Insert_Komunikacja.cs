/*
 * Supplies an AFTER INSERT trigger on KCK_KategorieCechaK that deletes the KMR_KomunikacjaRekordy
 * entries matching each inserted KCK_ID under the prefix 'KCK'.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny StoredProcedure
    /// AutoTrigger_KCK_KategorieCechaK_Insert_Komunikacja
    /// </summary>
    public class AutoTrigger_KCK_KategorieCechaK_Insert_Komunikacja
    {
        /// <summary>
        /// Definiuje DBStoredObject
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			var result = new DBStoredObject();
			result._Name = "AutoTrigger_KCK_KategorieCechaK_Insert_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// The SQL is one regular string with explicit \r\n breaks, so any edit must keep the
			// escapes and the quoted 'KCK' literal intact.
			result._Text = "CREATE TRIGGER AutoTrigger_KCK_KategorieCechaK_Insert_Komunikacja \r\n    ON KCK_KategorieCechaK AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'KCK' AND KMR_TabelaID = KCK_ID\r\n\r\nEND\r\n";
			return result;
		}
    }
}
