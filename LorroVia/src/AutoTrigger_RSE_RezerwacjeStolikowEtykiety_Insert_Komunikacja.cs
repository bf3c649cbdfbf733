/*
 * Supplies, as a TR-typed stored object, the CREATE TRIGGER text for an AFTER INSERT trigger on
 * RSE_RezerwacjeStolikowEtykiety.
 */
namespace LorroVia
{
	public class AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject DBStoredObject = new TortaDor.DBStoredObject();
			DBStoredObject._Name = "AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Insert_Komunikacja";
			DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// For each inserted RSE_ID, any KMR_KomunikacjaRekordy row under prefix 'RSE' with
			// that ID is deleted; inserting ID 9 removes row ('RSE', 9) if present.
			DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Insert_Komunikacja 
    ON RSE_RezerwacjeStolikowEtykiety AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RSE' AND KMR_TabelaID = RSE_ID

END
";
			return DBStoredObject;
		}
	}
}
