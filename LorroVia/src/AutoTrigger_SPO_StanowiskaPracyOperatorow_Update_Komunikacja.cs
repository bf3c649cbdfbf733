/*
 * Builds the definition of an AFTER UPDATE trigger on SPO_StanowiskaPracyOperatorow that removes
 * KMR_KomunikacjaRekordy rows whose ID matches an updated row's SPO_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SPO_StanowiskaPracyOperatorow_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbo = new TortaDor.DBStoredObject();
            dbo._Name = "AutoTrigger_SPO_StanowiskaPracyOperatorow_Update_Komunikacja";
            dbo._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join matches on the short code 'SPO', not the full table name; an update
            // touching no rows deletes nothing.
            dbo._Text =
@"
CREATE TRIGGER AutoTrigger_SPO_StanowiskaPracyOperatorow_Update_Komunikacja 
    ON SPO_StanowiskaPracyOperatorow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SPO' AND KMR_TabelaID = SPO_ID

END
";
            return dbo;
        }
    }
}
