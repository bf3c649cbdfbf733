/*
 * Produces the script for an AFTER INSERT trigger on MIA_Miasta. For each inserted row it deletes
 * the KMR_KomunikacjaRekordy entries tagged 'MIA' whose KMR_TabelaID equals the new MIA_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_MIA_Miasta_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            // Matches the trigger name inside the script text.
            objDBStoredObject._Name = "AutoTrigger_MIA_Miasta_Insert_Komunikacja";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            objDBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_MIA_Miasta_Insert_Komunikacja 
    ON MIA_Miasta AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'MIA' AND KMR_TabelaID = MIA_ID

END
";
            return objDBStoredObject;
        }
    }

}
