/*
 * Builds the definition of an AFTER INSERT trigger on ZTV_ZasobyTelewizory. It deletes the
 * KMR_KomunikacjaRekordy rows keyed by the short name 'ZTV' and an inserted ZTV_ID, not by the
 * full table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZTV_ZasobyTelewizory_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZTV_ZasobyTelewizory_Insert_Komunikacja";
            Result._Typ = DBStoredObjectTypes.TR;
            Result._Text =
@"CREATE TRIGGER AutoTrigger_ZTV_ZasobyTelewizory_Insert_Komunikacja 
    ON ZTV_ZasobyTelewizory AFTER INSERT 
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
