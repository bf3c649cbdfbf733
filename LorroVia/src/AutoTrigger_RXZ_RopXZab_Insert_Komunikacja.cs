/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on RXZ_RopXZab that deletes
 * KMR_KomunikacjaRekordy entries with table code 'RXZ' and an ID equal to a new RXZ_ID.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_RXZ_RopXZab_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        { 
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RXZ_RopXZab_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Joining on Inserted covers every row of a multi-row insert in a single DELETE
            // statement.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_RXZ_RopXZab_Insert_Komunikacja 
    ON RXZ_RopXZab AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXZ' AND KMR_TabelaID = RXZ_ID

END
";
            return storedObject;
        }
    }
}
