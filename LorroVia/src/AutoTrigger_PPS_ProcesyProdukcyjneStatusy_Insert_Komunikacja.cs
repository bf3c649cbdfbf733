/*
 * Returns a stored-object record that describes an SQL Server trigger by its name, its type and
 * its creation script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject Result = new DBStoredObject();
            Result._Name = "AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Insert_Komunikacja";
            Result._Typ = DBStoredObjectTypes.TR;
            // On each insert into PPS_ProcesyProdukcyjneStatusy, KMR_KomunikacjaRekordy rows
            // tagged 'PPS' whose KMR_TabelaID matches an inserted PPS_ID are deleted, with a
            // row-level lock hint.
            Result._Text = @"CREATE TRIGGER AutoTrigger_PPS_ProcesyProdukcyjneStatusy_Insert_Komunikacja 
    ON PPS_ProcesyProdukcyjneStatusy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PPS' AND KMR_TabelaID = PPS_ID

END
";
            return Result;
        }
        
    }
}
