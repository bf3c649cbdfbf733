/*
 * Produces the stored-object definition of an after-insert trigger on DXD_DorXDog that removes
 * KMR_KomunikacjaRekordy entries matching the new rows' DXD_ID.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_DXD_DorXDog_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_DXD_DorXDog_Insert_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Unlike the delete triggers, this match uses the short prefix 'DXD' rather than the
			// full table name.
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_DXD_DorXDog_Insert_Komunikacja 
    ON DXD_DorXDog AFTER INSERT 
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
