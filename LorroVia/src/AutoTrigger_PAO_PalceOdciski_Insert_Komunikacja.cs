/*
 * Builds an AFTER INSERT trigger for PAO_PalceOdciski that deletes every KMR_KomunikacjaRekordy
 * row tagged 'PAO' whose KMR_TabelaID equals an inserted PAO_ID.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_PAO_PalceOdciski_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject DBSO = new DBStoredObject();
			DBSO._Name = "AutoTrigger_PAO_PalceOdciski_Insert_Komunikacja";
			DBSO._Typ = DBStoredObjectTypes.TR;
			// It has no application-name check and runs for every session.
			DBSO._Text = @"CREATE TRIGGER AutoTrigger_PAO_PalceOdciski_Insert_Komunikacja 
    ON PAO_PalceOdciski AFTER INSERT 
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
