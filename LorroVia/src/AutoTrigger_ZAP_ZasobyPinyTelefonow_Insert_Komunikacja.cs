/*
 * Supplies an AFTER INSERT trigger on ZAP_ZasobyPinyTelefonow as a DBStoredObject of type TR,
 * holding the trigger name and its CREATE TRIGGER script.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZAP_ZasobyPinyTelefonow_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZAP_ZasobyPinyTelefonow_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Each inserted ZAP_ID removes the KMR rows tagged 'ZAP' that carry that ID.
            obj._Text = @"CREATE TRIGGER AutoTrigger_ZAP_ZasobyPinyTelefonow_Insert_Komunikacja 
    ON ZAP_ZasobyPinyTelefonow AFTER INSERT 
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
