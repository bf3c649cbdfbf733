/*
 * Supplies, as a new DBStoredObject on each call, an AFTER UPDATE trigger on
 * dbo.OHN_OfertyHoteloweNaglowki.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OHN_OfertyHoteloweNaglowki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            storedObject._Name = "AutoTrigger_OHN_OfertyHoteloweNaglowki_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // Inserted holds the rows' new values, so KMR_KomunikacjaRekordy entries tagged 'OHN'
            // are deleted by the post-update OHN_ID of every updated row.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_OHN_OfertyHoteloweNaglowki_Update_Komunikacja 
    ON dbo.OHN_OfertyHoteloweNaglowki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OHN' AND KMR_TabelaID = OHN_ID

END
";
            return storedObject;
        }
    }
}
