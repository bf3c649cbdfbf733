/*
 * Builds the stored definition of an AFTER UPDATE trigger on
 * ROM_RodzajeZasobowMiedzynarodoweOpisy. The trigger removes the KMR_KomunikacjaRekordy rows for
 * every updated ROM_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // KMR rows are matched on the short prefix 'ROM' plus the ID. Updated rows that have
            // no KMR entry delete nothing.
            obj._Text =  @"
CREATE TRIGGER AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Update_Komunikacja 
    ON ROM_RodzajeZasobowMiedzynarodoweOpisy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ROM' AND KMR_TabelaID = ROM_ID

END
";
            return obj;
        }
    }
}
