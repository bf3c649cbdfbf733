/*
 * Returns a TortaDor.DBStoredObject whose _Text is an AFTER INSERT trigger script on MXM_MenXMlf.
 * The script deletes KMR_KomunikacjaRekordy rows tagged 'MXM' whose KMR_TabelaID equals an
 * inserted MXM_ID.
 */
namespace LorroVia
{
	public class AutoTrigger_MXM_MenXMlf_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_MXM_MenXMlf_Insert_Komunikacja";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			ret._Text = @"CREATE TRIGGER AutoTrigger_MXM_MenXMlf_Insert_Komunikacja 
    ON MXM_MenXMlf AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'MXM' AND KMR_TabelaID = MXM_ID

END
";
			return ret;
		}
	}
}
