/*
 * Builds the stored-object description of an AFTER UPDATE trigger on SGO_StronyGalerieObrazki that
 * deletes the KMR_KomunikacjaRekordy entries tagged 'SGO' for each updated row. Inserted holds
 * post-update values, so matching uses the new SGO_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SGO_StronyGalerieObrazki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SGO_StronyGalerieObrazki_Update_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"
CREATE TRIGGER AutoTrigger_SGO_StronyGalerieObrazki_Update_Komunikacja 
    ON SGO_StronyGalerieObrazki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SGO' AND KMR_TabelaID = SGO_ID

END
";

            return result;
        }

    }
}
