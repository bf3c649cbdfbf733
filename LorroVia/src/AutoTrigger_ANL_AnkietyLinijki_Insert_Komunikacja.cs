/*
 * Returns a DBStoredObject with the text of an AFTER INSERT trigger on ANL_AnkietyLinijki. The
 * trigger deletes the KMR_KomunikacjaRekordy rows marked 'ANL' whose KMR_TabelaID equals the
 * ANL_ID of any newly inserted row.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_ANL_AnkietyLinijki_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_ANL_AnkietyLinijki_Insert_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"CREATE TRIGGER AutoTrigger_ANL_AnkietyLinijki_Insert_Komunikacja 
    ON ANL_AnkietyLinijki AFTER INSERT 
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
