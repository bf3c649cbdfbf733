/*
 * Supplies the definition of an AFTER INSERT trigger on PSS_PulpitySterowaniaSkroty that deletes
 * every KMR_KomunikacjaRekordy row whose table name is 'PSS' and whose table ID equals an inserted
 * PSS_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PSS_PulpitySterowaniaSkroty_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_PSS_PulpitySterowaniaSkroty_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // A multi-row insert clears the entries for all its rows in one statement, and rows
            // with no matching entry are left alone.
            result._Text = @"CREATE TRIGGER AutoTrigger_PSS_PulpitySterowaniaSkroty_Insert_Komunikacja 
    ON PSS_PulpitySterowaniaSkroty AFTER INSERT 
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
