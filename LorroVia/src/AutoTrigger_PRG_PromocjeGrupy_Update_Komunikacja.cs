/*
 * Builds a DBStoredObject for an AFTER UPDATE trigger on dbo.PRG_PromocjeGrupy. The trigger
 * deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'PRG' and whose KMR_TabelaID
 * equals an updated row's PRG_ID.
 */
using TortaDor;

namespace LorroVia 
{
	public class AutoTrigger_PRG_PromocjeGrupy_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbso = new DBStoredObject();
			dbso._Name = "AutoTrigger_PRG_PromocjeGrupy_Update_Komunikacja";
			dbso._Typ = DBStoredObjectTypes.TR;
			dbso._Text =
@"CREATE TRIGGER AutoTrigger_PRG_PromocjeGrupy_Update_Komunikacja 
    ON dbo.PRG_PromocjeGrupy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRG' AND KMR_TabelaID = PRG_ID

END
";
			
			return dbso;
		}
	}
}
