/*
 * Supplies the text of an AFTER INSERT trigger on SSE_StronySekcje, stored with its name and TR
 * tag. The trigger removes KMR_KomunikacjaRekordy entries tagged with the short code 'SSE' whose
 * KMR_TabelaID equals a newly inserted SSE_ID; an insert matching none deletes nothing.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SSE_StronySekcje_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "AutoTrigger_SSE_StronySekcje_Insert_Komunikacja";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			StoredObject._Text = @"CREATE TRIGGER AutoTrigger_SSE_StronySekcje_Insert_Komunikacja 
    ON dbo.SSE_StronySekcje AFTER INSERT 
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
