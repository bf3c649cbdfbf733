/*
 * Defines an AFTER INSERT trigger on KPW_KontrahenciPrzedzialyWiekowe, returned as a
 * DBStoredObject. The trigger deletes the KMR_KomunikacjaRekordy rows tagged 'KPW' whose record ID
 * equals an inserted KPW_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obdbStoredObject =  new DBStoredObject();
                obdbStoredObject._Name = "AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Insert_Komunikacja";
                obdbStoredObject._Typ = DBStoredObjectTypes.TR;
                // The join on Inserted means a multi-row insert clears every matching record at
                // once, and inserted rows with no match leave KMR_KomunikacjaRekordy untouched.
                obdbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Insert_Komunikacja 
    ON dbo.KPW_KontrahenciPrzedzialyWiekowe AFTER INSERT 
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
