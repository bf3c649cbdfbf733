/*
 * Supplies, as a TR-typed stored object, the CREATE TRIGGER text for an AFTER DELETE trigger on
 * PPP_ProcesyProdukcyjnePobraniaZeStanu that records deleted rows in URE_UsunieteRekordy.
 */
namespace LorroVia
{
	public class AutoTrigger_PPP_ProcesyProdukcyjnePobraniaZeStanu_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PPP_ProcesyProdukcyjnePobraniaZeStanu_Delete_Komunikacja";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Each row in Deleted becomes one URE row holding the table name, its PPP_ID and
			// URE_CzyWyslane 0, so deleting three rows adds three URE rows.
			DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_PPP_ProcesyProdukcyjnePobraniaZeStanu_Delete_Komunikacja 
    ON PPP_ProcesyProdukcyjnePobraniaZeStanu AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PPP_ProcesyProdukcyjnePobraniaZeStanu', 
        PPP_ID, 
        0 
    FROM Deleted 

END
";
			return DBStoredObject;
		}
	}
}
