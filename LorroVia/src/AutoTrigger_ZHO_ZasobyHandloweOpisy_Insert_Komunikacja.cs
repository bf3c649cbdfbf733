/*
 * Returns a description of a SQL Server trigger that, after an insert into
 * ZHO_ZasobyHandloweOpisy, deletes the KMR_KomunikacjaRekordy rows tagged 'ZHO' whose KMR_TabelaID
 * matches a new ZHO_ID.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    public class AutoTrigger_ZHO_ZasobyHandloweOpisy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZHO_ZasobyHandloweOpisy_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // An insert of zero rows leaves Inserted empty, so the join matches nothing and no row
            // is deleted.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZHO_ZasobyHandloweOpisy_Insert_Komunikacja 
    ON ZHO_ZasobyHandloweOpisy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZHO' AND KMR_TabelaID = ZHO_ID

END
";
            return dbObj;
        }
    }
}
