/*
 * Supplies, as a DBStoredObject of type TR, an AFTER UPDATE trigger on AXR_ArtXRoz that deletes
 * KMR_KomunikacjaRekordy rows for the updated records.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXR_ArtXRoz_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_AXR_ArtXRoz_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The DELETE is the same as in the insert trigger, so after either kind of write no
            // KMR row tagged 'AXR' is left for the written AXR_ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_AXR_ArtXRoz_Update_Komunikacja 
    ON AXR_ArtXRoz AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXR' AND KMR_TabelaID = AXR_ID

END
";
            return dbObj;
        }
    }
}
