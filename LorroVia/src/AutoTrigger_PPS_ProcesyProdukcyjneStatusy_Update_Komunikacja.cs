/*
 * Supplies, as a TR-typed stored object, the CREATE TRIGGER text for an AFTER UPDATE trigger on
 * PPS_ProcesyProdukcyjneStatusy.
 */
namespace LorroVia
{
	public class AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Update_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Update_Komunikacja";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// After an update, KMR_KomunikacjaRekordy rows matching prefix 'PPS' and an updated
			// PPS_ID are deleted; an update of zero rows deletes nothing.
			DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Update_Komunikacja 
    ON PPS_ProcesyProdukcyjneStatusy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PPS' AND KMR_TabelaID = PPS_ID

END
";
			return DBStoredObject;
		}
	}
}
