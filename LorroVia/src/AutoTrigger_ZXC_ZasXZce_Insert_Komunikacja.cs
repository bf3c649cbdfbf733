/*
 * Builds the SQL for an AFTER INSERT trigger on ZXC_ZasXZce. For each inserted row, the trigger
 * deletes the KMR_KomunikacjaRekordy rows whose table name is 'ZXC' and whose KMR_TabelaID equals
 * the new ZXC_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXC_ZasXZce_Insert_Komunikacja
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "AutoTrigger_ZXC_ZasXZce_Insert_Komunikacja";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join runs once per statement, so a multi-row insert clears the matching KMR rows
            // for all inserted IDs at once.
            _Trigger._Text =
@"CREATE TRIGGER AutoTrigger_ZXC_ZasXZce_Insert_Komunikacja 
    ON ZXC_ZasXZce AFTER INSERT 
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
