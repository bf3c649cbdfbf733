/*
 * Supplies the SQL Server definition of an AFTER DELETE trigger on DSE_DokumentySprzedazyZwroty.
 * The trigger copies each deleted DSE_ID into URE_UsunieteRekordy under the full table name, with
 * URE_CzyWyslane set to 0.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla DELETE z tabeli DSE_DokumentySprzedazyZwroty 
	/// </summary>
	public class AutoTrigger_DSE_DokumentySprzedazyZwroty_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_DSE_DokumentySprzedazyZwroty_Delete_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			// A multi-row delete adds one URE row per row in Deleted, and a delete that hits zero
			// rows adds none.
			obj._Text = @"CREATE TRIGGER AutoTrigger_DSE_DokumentySprzedazyZwroty_Delete_Komunikacja 
    ON DSE_DokumentySprzedazyZwroty AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSE_DokumentySprzedazyZwroty', 
        DSE_ID, 
        0 
    FROM Deleted 

END
";
			return obj;
		}
	}
}
