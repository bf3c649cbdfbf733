/*
 * Returns the text of an AFTER INSERT trigger on WAG_Wagi that deletes every
 * KMR_KomunikacjaRekordy row whose table name is 'WAG' and whose KMR_TabelaID equals an inserted
 * WAG_ID.
 */
namespace LorroVia
{

	public class AutoTrigger_WAG_Wagi_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_WAG_Wagi_Insert_Komunikacja";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			dbObj._Text = @"CREATE TRIGGER AutoTrigger_WAG_Wagi_Insert_Komunikacja 
    ON WAG_Wagi AFTER INSERT 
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
