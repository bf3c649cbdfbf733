/*
 * Builds an AFTER DELETE trigger on WYP_WysylkiPolcard that does not block the delete. For each
 * deleted row it inserts a URE_UsunieteRekordy row holding the table name, the deleted WYP_ID and
 * URE_CzyWyslane 0.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_WYP_WysylkiPolcard_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject() 
		{
			DBStoredObject Result = new DBStoredObject();
			Result._Name="AutoTrigger_WYP_WysylkiPolcard_Delete_Komunikacja";
			Result._Typ = DBStoredObjectTypes.TR;
			Result._Text = @"CREATE TRIGGER AutoTrigger_WYP_WysylkiPolcard_Delete_Komunikacja 
    ON WYP_WysylkiPolcard AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'WYP_WysylkiPolcard', 
        WYP_ID, 
        0 
    FROM Deleted 

END
";
			return Result;
		}
	}
}
