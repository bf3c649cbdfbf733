/*
 * Builds the description of an AFTER UPDATE trigger on ZMN_ZestawyModyfikacjeNazwy that deletes
 * the KMR_KomunikacjaRekordy rows coded 'ZMN' for each updated row.
 */
namespace LorroVia
{
    public class AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var obj = new TortaDor.DBStoredObject();
            obj._Name = @"AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rows are matched on Inserted, so the post-update ZMN_ID values decide which rows go.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update_Komunikacja 
    ON ZMN_ZestawyModyfikacjeNazwy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZMN' AND KMR_TabelaID = ZMN_ID

END
";

            return obj;

        }
    }
}
