/*
 * Builds the DBStoredObject for an SQL trigger that, after rows of FPN_FormyPlatnosciNominaly are
 * updated, deletes their KMR_KomunikacjaRekordy entries matched by the short key 'FPN' and FPN_ID.
 */
using TortaDor;

namespace LorroVia
    {
    public class AutoTrigger_FPN_FormyPlatnosciNominaly_Update_Komunikacja
        {
        public static DBStoredObject CreateStoredObject()
            {
            DBStoredObject result = new DBStoredObject();
            result._Name = @"AutoTrigger_FPN_FormyPlatnosciNominaly_Update_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // The join uses Inserted, so only the updated rows' KMR entries are removed; nothing
            // is written to URE_UsunieteRekordy.
            result._Text = 
@"
CREATE TRIGGER AutoTrigger_FPN_FormyPlatnosciNominaly_Update_Komunikacja 
    ON FPN_FormyPlatnosciNominaly AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FPN' AND KMR_TabelaID = FPN_ID

END
";
            return result;
            }
        }
    }
