/*
 * Describes an AFTER INSERT trigger on POD_PomieszczeniaDodatkowe that deletes any
 * KMR_KomunikacjaRekordy rows tagged 'POD' whose ID equals a newly inserted POD_ID.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_POD_PomieszczeniaDodatkowe_Insert_Komunikacja
{
	public static DBStoredObject CreateStoredObject()
	{
		DBStoredObject tr = new DBStoredObject();
		tr._Name = "AutoTrigger_POD_PomieszczeniaDodatkowe_Insert_Komunikacja";
		tr._Typ = DBStoredObjectTypes.TR;
		// A multi-row insert removes the matches for every inserted row in one statement.
		tr._Text = @"CREATE TRIGGER AutoTrigger_POD_PomieszczeniaDodatkowe_Insert_Komunikacja 
    ON POD_PomieszczeniaDodatkowe AFTER INSERT 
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
