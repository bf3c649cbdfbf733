/*
 * Returns a TortaDor.DBStoredObject holding an AFTER INSERT trigger script on
 * OGT_ObiektyGrafikaTypowe. It deletes KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is the
 * prefix 'OGT', not the full table name, and whose KMR_TabelaID matches an inserted OGT_ID.
 */
namespace LorroVia
{
	public class AutoTrigger_OGT_ObiektyGrafikaTypowe_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_OGT_ObiektyGrafikaTypowe_Insert_Komunikacja";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			ret._Text = @"CREATE TRIGGER AutoTrigger_OGT_ObiektyGrafikaTypowe_Insert_Komunikacja 
    ON OGT_ObiektyGrafikaTypowe AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OGT' AND KMR_TabelaID = OGT_ID

END
";
			return ret;
		}
	}
}
