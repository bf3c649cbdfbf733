/*
 * Builds a type TR DBStoredObject whose text creates an AFTER INSERT trigger on BRS_BramkiStrefy.
 * For each inserted row, the trigger deletes the KMR_KomunikacjaRekordy rows that have
 * KMR_TabelaNazwa 'BRS' and KMR_TabelaID equal to that row's BRS_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_BRS_BramkiStrefy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_BRS_BramkiStrefy_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_BRS_BramkiStrefy_Insert_Komunikacja 
    ON BRS_BramkiStrefy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID = BRS_ID

END
";
            return obj;
        }
    }
}
