/*
 * Builds the definition of an AFTER INSERT trigger on KXL_KatXLok that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KXL' whose KMR_TabelaID equals a new KXL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXL_KatXLok_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KXL_KatXLok_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // The tag is the three-letter 'KXL', not the full table name.
            obj._Text = @"CREATE TRIGGER AutoTrigger_KXL_KatXLok_Insert_Komunikacja 
    ON KXL_KatXLok AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXL' AND KMR_TabelaID = KXL_ID

END
";
            return obj;
        }
    }
}
