/*
 * Returns the text of an AFTER UPDATE trigger on WAG_Wagi that deletes KMR_KomunikacjaRekordy rows
 * tagged 'WAG'; the join uses Inserted, so records are matched by the post-update WAG_ID values.
 */
namespace LorroVia
{

	public class AutoTrigger_WAG_Wagi_Update_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_WAG_Wagi_Update_Komunikacja";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_WAG_Wagi_Update_Komunikacja 
    ON WAG_Wagi AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'WAG' AND KMR_TabelaID = WAG_ID

END
";
			return (dbObj);
		}
	}
}
