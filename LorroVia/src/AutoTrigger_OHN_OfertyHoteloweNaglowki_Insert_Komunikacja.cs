/*
 * Supplies, as a new DBStoredObject on each call, an AFTER INSERT trigger on
 * dbo.OHN_OfertyHoteloweNaglowki.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OHN_OfertyHoteloweNaglowki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            storedObject._Name = "AutoTrigger_OHN_OfertyHoteloweNaglowki_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // For each inserted row, deletes the KMR_KomunikacjaRekordy entries with
            // KMR_TabelaNazwa 'OHN' and KMR_TabelaID equal to its OHN_ID, handling a multi-row
            // insert in one statement.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_OHN_OfertyHoteloweNaglowki_Insert_Komunikacja 
    ON dbo.OHN_OfertyHoteloweNaglowki AFTER INSERT 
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
