/*
 * Describes, as a TR stored object, an AFTER UPDATE trigger on
 * SAS_SposobyAutoryzacjiTransakcjiStanowiska that deletes the KMR_KomunikacjaRekordy rows tagged
 * 'SAS' whose KMR_TabelaID equals an updated SAS_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Update_Komunikacja
	{	
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObject = new DBStoredObject();
			dbObject._Name = "AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Update_Komunikacja";
			dbObject._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the rows' new values, so the join matches each SAS_ID as it stands
			// after the update.
			dbObject._Text = @"
CREATE TRIGGER AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Update_Komunikacja 
    ON SAS_SposobyAutoryzacjiTransakcjiStanowiska AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SAS' AND KMR_TabelaID = SAS_ID

END
";
			return dbObject;
		}
	}
}
