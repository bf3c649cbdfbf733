/*
 * Returns a TortaDor.DBStoredObject holding an AFTER DELETE trigger script on
 * OUT_OperatorzyUtargi. For each deleted OUT_ID, the script adds one URE_UsunieteRekordy row with
 * the name 'OUT_OperatorzyUtargi' and URE_CzyWyslane 0. It does not check for rows already
 * recorded there.
 */
namespace LorroVia
{
	public class AutoTrigger_OUT_OperatorzyUtargi_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_OUT_OperatorzyUtargi_Delete_Komunikacja";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			ret._Text = @"CREATE TRIGGER AutoTrigger_OUT_OperatorzyUtargi_Delete_Komunikacja 
    ON OUT_OperatorzyUtargi AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OUT_OperatorzyUtargi', 
        OUT_ID, 
        0 
    FROM Deleted 

END
";
			return ret;
		}
	}
}
