using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that queues deleted KPW_KontrahenciPrzedzialyWiekowe IDs for
    /// sending and drops their communication records.
    /// </summary>
    public class AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // This trigger is created on the dbo schema explicitly. Only deleted IDs not already
            // in URE_UsunieteRekordy are inserted. The KMR delete uses the prefix 'KPW' and runs
            // every time.
            dbStoredObject._Text =
@"CREATE TRIGGER AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Delete_Komunikacja 
    ON dbo.KPW_KontrahenciPrzedzialyWiekowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KPW_KontrahenciPrzedzialyWiekowe', 
        KPW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KPW_KontrahenciPrzedzialyWiekowe' and URE_TabelaID = KPW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID = KPW_ID

END
";

            return dbStoredObject;
        }

    }
}
