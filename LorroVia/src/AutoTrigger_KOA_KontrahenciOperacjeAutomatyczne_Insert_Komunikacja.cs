/*
 * Builds the descriptor for an AFTER INSERT trigger on KOA_KontrahenciOperacjeAutomatyczne. The
 * trigger removes the KMR_KomunikacjaRekordy rows tagged 'KOA' that match an inserted KOA_ID.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Klasa do obslugi obiektu DBStoredObject
    /// </summary>
    public class AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Insert_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The table tag 'KOA' and the key column KOA_ID must agree with each other. A row
            // tagged for another table with the same numeric ID is left untouched.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Insert_Komunikacja 
    ON KOA_KontrahenciOperacjeAutomatyczne AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KOA' AND KMR_TabelaID = KOA_ID

END
";
            return dbObj;
        }

    }
}
