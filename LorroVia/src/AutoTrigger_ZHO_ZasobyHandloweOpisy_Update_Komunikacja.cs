/*
 * Returns a description of a SQL Server trigger that, after an update on ZHO_ZasobyHandloweOpisy,
 * deletes the KMR_KomunikacjaRekordy rows tagged 'ZHO' for the updated rows.
 */
namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    public class AutoTrigger_ZHO_ZasobyHandloweOpisy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ZHO_ZasobyHandloweOpisy_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Inserted carries post-update values, so if ZHO_ID itself is changed, rows tagged
            // with the old ID are not matched and stay in place.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZHO_ZasobyHandloweOpisy_Update_Komunikacja 
    ON ZHO_ZasobyHandloweOpisy AFTER UPDATE 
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
