/*
 * Builds the SQL for an AFTER UPDATE trigger on ZXC_ZasXZce. The trigger deletes the
 * KMR_KomunikacjaRekordy rows tagged 'ZXC' for every updated row.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXC_ZasXZce_Update_Komunikacja
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "AutoTrigger_ZXC_ZasXZce_Update_Komunikacja";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Matching uses Inserted, so the keys are the post-update ZXC_ID values; if an update
            // changes an ID, rows keyed to the old ID are left in place.
            _Trigger._Text = 
@"
CREATE TRIGGER AutoTrigger_ZXC_ZasXZce_Update_Komunikacja 
    ON ZXC_ZasXZce AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZXC' AND KMR_TabelaID = ZXC_ID

END
";
            return _Trigger;
        }
    }
}
