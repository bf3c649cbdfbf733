/*
 * Builds the DBStoredObject for an AFTER INSERT trigger on RXU_RopXUdh. For each inserted row, the
 * trigger deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'RXU' and whose
 * KMR_TabelaID equals the RXU_ID.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    public class AutoTrigger_RXU_RopXUdh_Insert_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RXU_RopXUdh_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The KMR rows are matched by the short code 'RXU', not the full table name. A
            // multi-row insert clears the rows for every inserted ID in one statement.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_RXU_RopXUdh_Insert_Komunikacja 
    ON RXU_RopXUdh AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXU' AND KMR_TabelaID = RXU_ID

END
";
            return storedObject;
        }
    }
}
