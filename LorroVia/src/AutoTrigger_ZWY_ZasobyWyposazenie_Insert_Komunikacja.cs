/*
 * Builds the definition of an AFTER INSERT trigger on ZWY_ZasobyWyposazenie. It removes the
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'ZWY' and whose KMR_TabelaID equals an
 * inserted ZWY_ID. An insert that adds no rows removes nothing.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZWY_ZasobyWyposazenie_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZWY_ZasobyWyposazenie_Insert_Komunikacja";
            Result._Typ = DBStoredObjectTypes.TR;
            Result._Text =
@"CREATE TRIGGER AutoTrigger_ZWY_ZasobyWyposazenie_Insert_Komunikacja 
    ON ZWY_ZasobyWyposazenie AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZWY' AND KMR_TabelaID = ZWY_ID

END
";



            return Result;

        }
    }
}
