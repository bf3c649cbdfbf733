/*
 * Supplies the definition of an AFTER UPDATE trigger on PSS_PulpitySterowaniaSkroty that deletes
 * KMR_KomunikacjaRekordy rows with table name 'PSS' whose table ID matches an updated PSS_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PSS_PulpitySterowaniaSkroty_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_PSS_PulpitySterowaniaSkroty_Update_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // The join reads Inserted, so entries are matched on each row's PSS_ID as it stands
            // after the update.
            result._Text = @"
CREATE TRIGGER AutoTrigger_PSS_PulpitySterowaniaSkroty_Update_Komunikacja 
    ON PSS_PulpitySterowaniaSkroty AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PSS' AND KMR_TabelaID = PSS_ID

END
";
            return result;
        }

    }

}
