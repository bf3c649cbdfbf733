/*
 * Returns a description of a SQL Server trigger that, after an insert into ZGR_ZgodyRODO, deletes
 * the KMR_KomunikacjaRekordy rows tagged 'ZGR' whose KMR_TabelaID matches a new ZGR_ID.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    public class AutoTrigger_ZGR_ZgodyRODO_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZGR_ZgodyRODO_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Joining on Inserted covers every row of a multi-row insert in one DELETE statement.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZGR_ZgodyRODO_Insert_Komunikacja 
    ON ZGR_ZgodyRODO AFTER INSERT 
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
