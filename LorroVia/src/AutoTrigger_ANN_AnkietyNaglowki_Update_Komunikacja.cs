/*
 * Returns a DBStoredObject with the text of an AFTER UPDATE trigger on ANN_AnkietyNaglowki. For
 * each updated row it deletes the KMR_KomunikacjaRekordy rows marked 'ANN' whose KMR_TabelaID
 * equals that row's ANN_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_ANN_AnkietyNaglowki_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_ANN_AnkietyNaglowki_Update_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ANN_AnkietyNaglowki_Update_Komunikacja 
    ON ANN_AnkietyNaglowki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ANN' AND KMR_TabelaID = ANN_ID

END
";
			return storedObject;
		}
	}
}
