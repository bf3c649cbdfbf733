/*
 * Builds the DBStoredObject for an AFTER INSERT trigger on RXA_RenXArc that deletes
 * KMR_KomunikacjaRekordy rows named 'RXA' whose ID matches a newly inserted RXA_ID.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Same clean-up as the update trigger, run after insert, keyed on 'RXA' and RXA_ID.
    /// </summary>
    public class AutoTrigger_RXA_RenXArc_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RXA_RenXArc_Insert_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Nothing is written to URE_UsunieteRekordy. A multi-row insert clears the entries for
            // every new ID in one statement, and an insert with no matching entry deletes nothing.
            _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_RXA_RenXArc_Insert_Komunikacja 
    ON RXA_RenXArc AFTER INSERT 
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
