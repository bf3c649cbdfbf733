/*
 * Produces the stored-object definition of an after-update trigger on DXD_DorXDog whose body
 * matches the insert trigger's and clears KMR_KomunikacjaRekordy entries.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_DXD_DorXDog_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_DXD_DorXDog_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// In an update trigger, Inserted holds the new row values, so if an update changes
			// DXD_ID, the match uses the new value.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_DXD_DorXDog_Update_Komunikacja 
    ON DXD_DorXDog AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'DXD' AND KMR_TabelaID = DXD_ID

END
";
			return dbObj;
		}
	}
}
