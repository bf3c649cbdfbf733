/*
 * Builds the DBStoredObject for an AFTER UPDATE trigger on RSS_RezerwacjeStolikowStatusy that
 * deletes the KMR_KomunikacjaRekordy rows tagged 'RSS' whose KMR_TabelaID equals an updated
 * RSS_ID.
 */
using TortaDor;
#pragma warning disable 1591

namespace     LorroVia {

public class AutoTrigger_RSS_RezerwacjeStolikowStatusy_Update_Komunikacja{
	public static DBStoredObject CreateStoredObject(){
		DBStoredObject obj = new DBStoredObject();
		obj._Name = "AutoTrigger_RSS_RezerwacjeStolikowStatusy_Update_Komunikacja";
		obj._Typ = DBStoredObjectTypes.TR;
		obj._Text = 
@"
CREATE TRIGGER AutoTrigger_RSS_RezerwacjeStolikowStatusy_Update_Komunikacja 
    ON RSS_RezerwacjeStolikowStatusy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RSS' AND KMR_TabelaID = RSS_ID

END
";
		return obj;
	}
}
} //end of root namespace LorroVia
