/*
 * Returns a DBStoredObject of type TR whose text creates an AFTER UPDATE trigger on
 * dbo.RAW_RaportyDlaWWWHotelowego that clears matching KMR_KomunikacjaRekordy rows tagged 'RAW'.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RAW_RaportyDlaWWWHotelowego_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_RAW_RaportyDlaWWWHotelowego_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // Inserted holds the post-update values, so rows are matched on RAW_ID as it stands
            // after the update.
            dbObj._Text =
@"CREATE TRIGGER AutoTrigger_RAW_RaportyDlaWWWHotelowego_Update_Komunikacja 
    ON dbo.RAW_RaportyDlaWWWHotelowego AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RAW' AND KMR_TabelaID = RAW_ID

END
";
            return dbObj;
        }
    }
}
