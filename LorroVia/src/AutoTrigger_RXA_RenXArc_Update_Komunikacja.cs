/*
 * Returns a DBStoredObject describing an AFTER UPDATE trigger on RXA_RenXArc, typed TR, whose SQL
 * text is built as a literal string.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RXA_RenXArc_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RXA_RenXArc_Update_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The join on Inserted removes the KMR_KomunikacjaRekordy rows keyed 'RXA' for every
            // updated RXA_ID, whichever columns changed.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RXA_RenXArc_Update_Komunikacja 
    ON RXA_RenXArc AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXA' AND KMR_TabelaID = RXA_ID

END
";

            return _DBStoredObject;
        }
    }
}
