/*
 * Produces the definition of an AFTER UPDATE trigger on RSE_RezerwacjeStolikowEtykiety. For every
 * updated row, it deletes the KMR_KomunikacjaRekordy entries whose KMR_TabelaNazwa is 'RSE' and
 * whose KMR_TabelaID equals that row's RSE_ID. An updated row with no matching entry deletes
 * nothing.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Update_Komunikacja 
    ON RSE_RezerwacjeStolikowEtykiety AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RSE' AND KMR_TabelaID = RSE_ID

END
";
            return dbObj;
        }
    }
}
