/*
 * Builds the stored-object definition of a SQL Server trigger that, after each UPDATE on
 * ZXS_ZadXSta, deletes KMR_KomunikacjaRekordy rows tagged 'ZXS' whose KMR_TabelaID equals an
 * updated row's ZXS_ID.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXS_ZadXSta_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            stoObj._Name = "AutoTrigger_ZXS_ZadXSta_Update_Komunikacja";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // The join removes every matching KMR row for each updated row, and ROWLOCK requests
            // row-level locks.
            stoObj._Text = @"
CREATE TRIGGER AutoTrigger_ZXS_ZadXSta_Update_Komunikacja 
    ON ZXS_ZadXSta AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZXS' AND KMR_TabelaID = ZXS_ID

END
";

            return stoObj;
        }
    }
}
