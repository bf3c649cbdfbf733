/*
 * Defines an AFTER INSERT trigger on KZK_KontrahenciZamianaKontrahentow. It deletes the
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'KZK' and whose KMR_TabelaID equals a newly
 * inserted KZK_ID, and writes nothing else.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Insert_Komunikacja 
    ON KZK_KontrahenciZamianaKontrahentow AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KZK' AND KMR_TabelaID = KZK_ID

END
";
            return obj;
        }
    }
}
