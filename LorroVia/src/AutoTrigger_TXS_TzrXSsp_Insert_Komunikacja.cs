/*
 * Builds the AFTER INSERT trigger on TXS_TzrXSsp, which deletes every KMR_KomunikacjaRekordy row
 * tagged 'TXS' whose KMR_TabelaID equals a newly inserted TXS_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TXS_TzrXSsp_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_TXS_TzrXSsp_Insert_Komunikacja";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            // The KMR tag is the short prefix 'TXS', not the full table name.
            triggerobject._Text =
@"CREATE TRIGGER AutoTrigger_TXS_TzrXSsp_Insert_Komunikacja 
    ON TXS_TzrXSsp AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TXS' AND KMR_TabelaID = TXS_ID

END
";
            return triggerobject;
        }
    }
}
