/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on SCV_SchematyDekretacjiOpisVAT that clears
 * KMR_KomunikacjaRekordy entries with table code 'SCV' and an ID equal to a new SCV_ID.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        { 
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // KMR keys rows by the short code 'SCV', not by the full table name, so the join
            // compares against that code.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Insert_Komunikacja 
    ON SCV_SchematyDekretacjiOpisVAT AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SCV' AND KMR_TabelaID = SCV_ID

END
";
            return storedObject;
        }
    }
}
