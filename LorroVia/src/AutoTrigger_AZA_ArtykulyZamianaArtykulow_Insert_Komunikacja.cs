/*
 * Builds, without running any SQL, a stored-object description holding a CREATE TRIGGER statement
 * that fires after inserts into AZA_ArtykulyZamianaArtykulow.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AZA_ArtykulyZamianaArtykulow_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            result._Name = "AutoTrigger_AZA_ArtykulyZamianaArtykulow_Insert_Komunikacja";
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join deletes only KMR_KomunikacjaRekordy rows tagged 'AZA' whose KMR_TabelaID
            // matches a newly inserted AZA_ID; rows for other tables are left alone.
            result._Text = @"CREATE TRIGGER AutoTrigger_AZA_ArtykulyZamianaArtykulow_Insert_Komunikacja 
    ON AZA_ArtykulyZamianaArtykulow AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AZA' AND KMR_TabelaID = AZA_ID

END
";

            return result;
        }
    }
}
