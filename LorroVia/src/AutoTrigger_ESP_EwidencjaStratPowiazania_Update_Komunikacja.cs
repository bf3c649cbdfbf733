/*
 * Builds a DBStoredObject holding an AFTER UPDATE trigger on ESP_EwidencjaStratPowiazania that,
 * for each updated row, deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'ESP' and
 * whose KMR_TabelaID equals that row's ESP_ID.
 */
using TortaDor;

#pragma warning disable 0219

namespace LorroVia
{
    public class AutoTrigger_ESP_EwidencjaStratPowiazania_Update_Komunikacja
    {

		public static DBStoredObject CreateStoredObject()
		{
			var vResult = new DBStoredObject();
			vResult._Name = "AutoTrigger_ESP_EwidencjaStratPowiazania_Update_Komunikacja";
			vResult._Typ = DBStoredObjectTypes.TR;
			vResult._Text = @"
CREATE TRIGGER AutoTrigger_ESP_EwidencjaStratPowiazania_Update_Komunikacja 
    ON ESP_EwidencjaStratPowiazania AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ESP' AND KMR_TabelaID = ESP_ID

END
";
			return vResult;
		}


    }
}
