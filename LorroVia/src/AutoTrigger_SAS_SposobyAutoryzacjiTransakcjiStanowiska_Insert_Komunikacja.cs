/*
 * Describes, as a TR stored object, an AFTER INSERT trigger on
 * SAS_SposobyAutoryzacjiTransakcjiStanowiska that deletes the KMR_KomunikacjaRekordy rows tagged
 * 'SAS' whose KMR_TabelaID equals an inserted SAS_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Insert_Komunikacja
	{	
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObject = new DBStoredObject();
			dbObject._Name = "AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Insert_Komunikacja";
			dbObject._Typ = DBStoredObjectTypes.TR;
			// The trigger fires once per statement, and the join covers every inserted row, so a
			// multi-row insert clears all matching rows at once.
			dbObject._Text = @"CREATE TRIGGER AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Insert_Komunikacja 
    ON SAS_SposobyAutoryzacjiTransakcjiStanowiska AFTER INSERT 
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
