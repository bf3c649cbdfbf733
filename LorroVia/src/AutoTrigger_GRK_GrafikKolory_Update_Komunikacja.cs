/*
 * Builds a DBStoredObject whose SQL text creates an AFTER UPDATE trigger on GRK_GrafikKolory,
 * removing KMR_KomunikacjaRekordy rows that point at the updated records.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_GRK_GrafikKolory_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_GRK_GrafikKolory_Update_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the updated rows' new values, so updating GRK_ID 5 and 7 deletes KMR
            // rows ('GRK', 5) and ('GRK', 7).
            so._Text = @"
CREATE TRIGGER AutoTrigger_GRK_GrafikKolory_Update_Komunikacja 
    ON GRK_GrafikKolory AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'GRK' AND KMR_TabelaID = GRK_ID

END
";
            return so;
        }
    }
}
