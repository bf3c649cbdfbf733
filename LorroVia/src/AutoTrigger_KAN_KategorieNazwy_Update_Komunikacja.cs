/*
 * Builds the definition of an AFTER UPDATE trigger on KAN_KategorieNazwy that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KAN' for each updated KAN_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAN_KategorieNazwy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KAN_KategorieNazwy_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // The join reads Inserted, so if an update changes KAN_ID, rows keyed by the old ID
            // stay.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KAN_KategorieNazwy_Update_Komunikacja 
    ON KAN_KategorieNazwy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KAN' AND KMR_TabelaID = KAN_ID

END
";
            return obj;
        }
    }
}
