/*
 * Supplies an AFTER UPDATE trigger on ZAP_ZasobyPinyTelefonow as a DBStoredObject of type TR,
 * holding the trigger name and its CREATE TRIGGER script.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZAP_ZasobyPinyTelefonow_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZAP_ZasobyPinyTelefonow_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the post-update values, so KMR 'ZAP' rows are matched by each row's
            // new ZAP_ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZAP_ZasobyPinyTelefonow_Update_Komunikacja 
    ON ZAP_ZasobyPinyTelefonow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZAP' AND KMR_TabelaID = ZAP_ID

END
";
            return obj;
        }
    }
}
