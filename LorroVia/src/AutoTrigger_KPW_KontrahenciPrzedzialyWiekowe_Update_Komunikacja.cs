/*
 * Defines an AFTER UPDATE trigger on KPW_KontrahenciPrzedzialyWiekowe, returned as a
 * DBStoredObject, that deletes the KMR_KomunikacjaRekordy rows tagged 'KPW' for each updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obdbStoredObject =  new DBStoredObject();
                obdbStoredObject._Name = "AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Update_Komunikacja";
                obdbStoredObject._Typ = DBStoredObjectTypes.TR;
                // Inserted holds the rows as they are after the update. If KPW_ID itself changed,
                // records under the new ID are removed and those under the old ID stay.
                obdbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Update_Komunikacja 
    ON dbo.KPW_KontrahenciPrzedzialyWiekowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID = KPW_ID

END
";
            return obdbStoredObject;
        }

    }
}
