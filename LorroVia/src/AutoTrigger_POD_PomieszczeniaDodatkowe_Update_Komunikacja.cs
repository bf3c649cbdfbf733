/*
 * Describes an AFTER UPDATE trigger on POD_PomieszczeniaDodatkowe that does the same
 * KMR_KomunikacjaRekordy cleanup as the insert trigger, tagged 'POD' and keyed on POD_ID.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_POD_PomieszczeniaDodatkowe_Update_Komunikacja
{
	public static DBStoredObject CreateStoredObject()
	{
		DBStoredObject tr = new DBStoredObject();
		tr._Name = "AutoTrigger_POD_PomieszczeniaDodatkowe_Update_Komunikacja";
		tr._Typ = DBStoredObjectTypes.TR;
		// Inserted gives each updated row's new POD_ID, which selects the rows to delete.
		tr._Text = @"
CREATE TRIGGER AutoTrigger_POD_PomieszczeniaDodatkowe_Update_Komunikacja 
    ON POD_PomieszczeniaDodatkowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'POD' AND KMR_TabelaID = POD_ID

END
";
		return tr;
	}
}
}
