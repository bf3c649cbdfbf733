/*
 * Supplies the text of an AFTER DELETE trigger on SNL_SpisyZNaturyLinijki, stored with its name
 * and TR tag. For each deleted row, including every row of a multi-row delete, the trigger writes
 * one URE_UsunieteRekordy entry holding the table name, the row's SNL_ID and URE_CzyWyslane set to
 * 0.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SNL_SpisyZNaturyLinijki_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "AutoTrigger_SNL_SpisyZNaturyLinijki_Delete_Komunikacja";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			StoredObject._Text = @"CREATE TRIGGER AutoTrigger_SNL_SpisyZNaturyLinijki_Delete_Komunikacja 
    ON SNL_SpisyZNaturyLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SNL_SpisyZNaturyLinijki', 
        SNL_ID, 
        0 
    FROM Deleted 

END
";
		return StoredObject;
		}
	}
}
