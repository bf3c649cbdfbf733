/*
 * Builds the definition of an AFTER INSERT trigger on ROM_RodzajeZasobowMiedzynarodoweOpisy. The
 * trigger removes KMR_KomunikacjaRekordy rows tagged 'ROM' whose KMR_TabelaID equals the ROM_ID of
 * any inserted row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Insert_Komunikacja";
            SO._Typ = DBStoredObjectTypes.TR;
            // The match uses the short tag 'ROM', not the full table name, so KMR rows stored
            // under any other tag are left untouched.
            SO._Text = @"CREATE TRIGGER AutoTrigger_ROM_RodzajeZasobowMiedzynarodoweOpisy_Insert_Komunikacja 
    ON ROM_RodzajeZasobowMiedzynarodoweOpisy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ROM' AND KMR_TabelaID = ROM_ID

END
";
            return SO;
        }
    }
}
