/*
 * Describes, as a TR stored object, an AFTER UPDATE trigger on dbo.ROP_RodzajePobytu that deletes
 * every KMR_KomunikacjaRekordy row filed under the prefix 'ROP' with the ID of an updated row.
 */
namespace LorroVia
{
	public class AutoTrigger_ROP_RodzajePobytu_Update_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_ROP_RodzajePobytu_Update_Komunikacja";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_ROP_RodzajePobytu_Update_Komunikacja 
    ON dbo.ROP_RodzajePobytu AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID = ROP_ID

END
";
			return dbObj;
		}
	}
}
