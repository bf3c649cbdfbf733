/*
 * Builds an AFTER UPDATE trigger for PAO_PalceOdciski that deletes KMR_KomunikacjaRekordy rows
 * tagged 'PAO' whose KMR_TabelaID matches a PAO_ID in Inserted, that is, the new values.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_PAO_PalceOdciski_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject DBSO = new DBStoredObject();
			DBSO._Name = "AutoTrigger_PAO_PalceOdciski_Update_Komunikacja";
			DBSO._Typ = DBStoredObjectTypes.TR;
			// Records keyed by a PAO_ID found only in Deleted are not removed.
			DBSO._Text = @"
CREATE TRIGGER AutoTrigger_PAO_PalceOdciski_Update_Komunikacja 
    ON PAO_PalceOdciski AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PAO' AND KMR_TabelaID = PAO_ID

END
";
			return DBSO;
		}
	}
}
