/*
 * Returns a description of a SQL Server trigger that, after an update on ZGR_ZgodyRODO, deletes
 * the KMR_KomunikacjaRekordy rows tagged 'ZGR' for the updated rows.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    public class AutoTrigger_ZGR_ZgodyRODO_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZGR_ZgodyRODO_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // After an update, Inserted holds the new row values, so matching uses each row's
            // ZGR_ID as it stands after the change.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZGR_ZgodyRODO_Update_Komunikacja 
    ON ZGR_ZgodyRODO AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZGR' AND KMR_TabelaID = ZGR_ID

END
";
            return dbObj;
        }
    }
}
