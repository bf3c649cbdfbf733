/*
 * Supplies, as a new DBStoredObject on each call, an AFTER INSERT trigger on dbo.OXR_OhnXRoz.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXR_OhnXRoz_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            storedObject._Name = "AutoTrigger_OXR_OhnXRoz_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // Deletes the KMR_KomunikacjaRekordy entries tagged 'OXR' whose KMR_TabelaID equals
            // the OXR_ID of any inserted row.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_OXR_OhnXRoz_Insert_Komunikacja 
    ON dbo.OXR_OhnXRoz AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXR' AND KMR_TabelaID = OXR_ID

END
";
            return storedObject;
        }
    }
}
