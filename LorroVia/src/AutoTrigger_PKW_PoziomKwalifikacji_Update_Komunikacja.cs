/*
 * Describes an AFTER UPDATE trigger on PKW_PoziomKwalifikacji that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'PKW' that match each updated row.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_PKW_PoziomKwalifikacji_Update_Komunikacja
{
	public static DBStoredObject CreateStoredObject()
	{
		DBStoredObject tr = new DBStoredObject();
		tr._Name = "AutoTrigger_PKW_PoziomKwalifikacji_Update_Komunikacja";
		tr._Typ = DBStoredObjectTypes.TR;
		// Inserted holds post-update values, so rows are matched by each row's new PKW_ID.
		tr._Text = @"
CREATE TRIGGER AutoTrigger_PKW_PoziomKwalifikacji_Update_Komunikacja 
    ON PKW_PoziomKwalifikacji AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PKW' AND KMR_TabelaID = PKW_ID

END
";
		return tr;
	}
}
}
