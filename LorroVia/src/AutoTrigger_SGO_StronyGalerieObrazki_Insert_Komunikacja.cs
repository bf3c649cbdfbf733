/*
 * Builds the stored-object description of an AFTER INSERT trigger on SGO_StronyGalerieObrazki.
 * Through the join on Inserted, every new row in a statement removes the KMR_KomunikacjaRekordy
 * entries tagged 'SGO' whose KMR_TabelaID equals its SGO_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SGO_StronyGalerieObrazki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SGO_StronyGalerieObrazki_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"
CREATE TRIGGER AutoTrigger_SGO_StronyGalerieObrazki_Insert_Komunikacja 
    ON SGO_StronyGalerieObrazki AFTER INSERT 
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
