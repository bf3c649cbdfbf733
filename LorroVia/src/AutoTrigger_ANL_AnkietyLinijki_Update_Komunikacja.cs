/*
 * Returns a DBStoredObject with the text of an AFTER UPDATE trigger on ANL_AnkietyLinijki. It runs
 * the same 'ANL' delete from KMR_KomunikacjaRekordy as the ANL insert trigger, matched on each
 * updated row's ANL_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_ANL_AnkietyLinijki_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_ANL_AnkietyLinijki_Update_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ANL_AnkietyLinijki_Update_Komunikacja 
    ON ANL_AnkietyLinijki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ANL' AND KMR_TabelaID = ANL_ID

END
";
			return storedObject;
		}
	}
}
