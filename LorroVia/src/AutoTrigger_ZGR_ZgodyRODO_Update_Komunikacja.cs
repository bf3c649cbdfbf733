namespace LorroVia
{
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;
    using TortaDor;
    
    /// <summary>
    /// Builds the AFTER UPDATE trigger that removes the KMR_KomunikacjaRekordy entries under the
    /// 'ZGR' code for every updated ZgodyRODO row.
    /// </summary>
    public class AutoTrigger_ZGR_ZgodyRODO_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _item1 = new DBStoredObject();
            _item1._Name = "AutoTrigger_ZGR_ZgodyRODO_Update_Komunikacja";
            _item1._Typ = DBStoredObjectTypes.TR;
            // Matching is by the short code 'ZGR' plus ZGR_ID. Rows with other codes are never
            // touched.
            _item1._Text = @"
CREATE TRIGGER AutoTrigger_ZGR_ZgodyRODO_Update_Komunikacja 
    ON ZGR_ZgodyRODO AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZGR' AND KMR_TabelaID = ZGR_ID

END
";
            return _item1;
        }
    }
}
