/*
 * Supplies the definition of an AFTER UPDATE trigger on DXL_DORxLOK. For each updated row, it
 * deletes the KMR_KomunikacjaRekordy rows stored under the code 'DXL'.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla UPDATE z tabeli DXL_DORxLOK 
	/// </summary>
	public class AutoTrigger_DXL_DORxLOK_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_DXL_DORxLOK_Update_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the rows' new values, so if an update changes DXL_ID the join matches
			// the new ID, not the old one.
			obj._Text = @"
CREATE TRIGGER AutoTrigger_DXL_DORxLOK_Update_Komunikacja 
    ON DXL_DORxLOK AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'DXL' AND KMR_TabelaID = DXL_ID

END
";
			return obj;
		}
	}
}
