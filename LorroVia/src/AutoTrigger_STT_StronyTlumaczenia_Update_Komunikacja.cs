/*
 * Builds, as a DBStoredObject, an AFTER UPDATE trigger on STT_StronyTlumaczenia that deletes the
 * KMR_KomunikacjaRekordy rows tagged STT for every updated STT_ID, whichever columns changed.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_STT_StronyTlumaczenia_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			o._Name = "AutoTrigger_STT_StronyTlumaczenia_Update_Komunikacja";
			o._Typ = DBStoredObjectTypes.TR;
			o._Text = @"CREATE TRIGGER AutoTrigger_STT_StronyTlumaczenia_Update_Komunikacja 
    ON dbo.STT_StronyTlumaczenia AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'STT' AND KMR_TabelaID = STT_ID

END
";
			return o;
		}
	}
}
