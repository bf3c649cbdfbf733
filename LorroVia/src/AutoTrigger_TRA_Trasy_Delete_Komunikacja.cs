using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_TRA_Trasy_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_TRA_Trasy_Delete_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			// Deleted IDs are recorded in URE_UsunieteRekordy as not yet sent, using the full
			// table name. Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR
			// rows are cleared afterwards using the short tag 'TRA', not the table name.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_TRA_Trasy_Delete_Komunikacja 
    ON TRA_Trasy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TRA_Trasy', 
        TRA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TRA_Trasy' and URE_TabelaID = TRA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TRA' AND KMR_TabelaID = TRA_ID

END
";
			return ret;
		}
	}
}
