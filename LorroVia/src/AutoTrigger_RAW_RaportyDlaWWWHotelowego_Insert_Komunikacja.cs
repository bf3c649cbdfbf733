/*
 * Returns a DBStoredObject of type TR whose text creates an AFTER INSERT trigger on
 * dbo.RAW_RaportyDlaWWWHotelowego.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RAW_RaportyDlaWWWHotelowego_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_RAW_RaportyDlaWWWHotelowego_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // For every inserted row, the trigger deletes the KMR_KomunikacjaRekordy rows tagged
            // 'RAW' whose KMR_TabelaID equals that row's RAW_ID; an insert of zero rows deletes
            // nothing.
            dbObj._Text =
@"CREATE TRIGGER AutoTrigger_RAW_RaportyDlaWWWHotelowego_Insert_Komunikacja 
    ON dbo.RAW_RaportyDlaWWWHotelowego AFTER INSERT 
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
