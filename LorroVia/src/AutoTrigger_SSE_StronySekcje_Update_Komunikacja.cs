/*
 * Supplies the text of an AFTER UPDATE trigger on SSE_StronySekcje, stored with its name and TR
 * tag. It deletes KMR_KomunikacjaRekordy entries tagged 'SSE' by matching them against the new
 * SSE_ID values in Inserted. When an update changes SSE_ID, entries under the old ID are left in
 * place.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SSE_StronySekcje_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "AutoTrigger_SSE_StronySekcje_Update_Komunikacja";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			StoredObject._Text = @"CREATE TRIGGER AutoTrigger_SSE_StronySekcje_Update_Komunikacja 
    ON dbo.SSE_StronySekcje AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSE' AND KMR_TabelaID = SSE_ID

END
";
		return StoredObject;
		}
	}
}
