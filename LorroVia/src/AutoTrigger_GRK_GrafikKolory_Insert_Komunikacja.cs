/*
 * Builds an AFTER INSERT trigger on GRK_GrafikKolory that runs for every session. It deletes the
 * KMR_KomunikacjaRekordy rows tagged 'GRK' whose KMR_TabelaID equals a newly inserted GRK_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_GRK_GrafikKolory_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_GRK_GrafikKolory_Insert_Komunikacja";
            objTrg._Typ = DBStoredObjectTypes.TR;
            // The join on Inserted covers multi-row inserts in one statement.
            objTrg._Text = @"CREATE TRIGGER AutoTrigger_GRK_GrafikKolory_Insert_Komunikacja 
    ON GRK_GrafikKolory AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'GRK' AND KMR_TabelaID = GRK_ID

END
";
            return objTrg;
        }
    }
}
