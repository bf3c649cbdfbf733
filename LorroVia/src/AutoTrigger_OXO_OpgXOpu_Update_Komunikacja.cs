/*
 * Produces a DBStoredObject for an AFTER UPDATE trigger on OXO_OpgXOpu that deletes every
 * KMR_KomunikacjaRekordy entry keyed by the short prefix 'OXO' and an ID in Inserted, clearing
 * communication records for each updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXO_OpgXOpu_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXO_OpgXOpu_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXO_OpgXOpu_Update_Komunikacja 
    ON OXO_OpgXOpu AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXO' AND KMR_TabelaID = OXO_ID

END
";
            return dbStoredObject;
        }
    }
}
