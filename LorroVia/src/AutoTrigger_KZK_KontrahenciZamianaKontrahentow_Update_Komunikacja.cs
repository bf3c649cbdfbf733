/*
 * Defines an AFTER UPDATE trigger on KZK_KontrahenciZamianaKontrahentow that deletes the
 * KMR_KomunikacjaRekordy rows keyed 'KZK' for the updated rows. It joins Inserted, so matching
 * uses each row's KZK_ID after the update.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Update_Komunikacja 
    ON KZK_KontrahenciZamianaKontrahentow AFTER UPDATE 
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
