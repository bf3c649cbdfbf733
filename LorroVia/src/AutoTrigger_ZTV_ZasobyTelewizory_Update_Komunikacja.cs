/*
 * Builds the definition of an AFTER UPDATE trigger on ZTV_ZasobyTelewizory that deletes
 * KMR_KomunikacjaRekordy entries keyed by 'ZTV' and a ZTV_ID. Because Inserted holds post-update
 * values, matching uses each row's new ZTV_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZTV_ZasobyTelewizory_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZTV_ZasobyTelewizory_Update_Komunikacja";
            Result._Typ = DBStoredObjectTypes.TR;
            Result._Text =
@"
CREATE TRIGGER AutoTrigger_ZTV_ZasobyTelewizory_Update_Komunikacja 
    ON ZTV_ZasobyTelewizory AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZTV' AND KMR_TabelaID = ZTV_ID

END
";



            return Result;

        }
    }
}
