/*
 * Creates the stored definition of an AFTER INSERT trigger on SSN_SchematySurowcowNaglowki that
 * deletes the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'SSN' matching each new SSN_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SSN_SchematySurowcowNaglowki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            
o._Name = "AutoTrigger_SSN_SchematySurowcowNaglowki_Insert_Komunikacja";
o._Typ = DBStoredObjectTypes.TR;
// An insert of zero rows joins nothing and deletes nothing.
o._Text = 
@"CREATE TRIGGER AutoTrigger_SSN_SchematySurowcowNaglowki_Insert_Komunikacja 
    ON SSN_SchematySurowcowNaglowki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSN' AND KMR_TabelaID = SSN_ID

END
";

            return o;
        }

    }
}
