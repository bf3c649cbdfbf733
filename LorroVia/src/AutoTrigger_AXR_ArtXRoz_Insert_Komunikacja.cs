/*
 * Supplies, as a DBStoredObject of type TR, an AFTER INSERT trigger on AXR_ArtXRoz that deletes
 * KMR_KomunikacjaRekordy rows for the newly inserted records.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXR_ArtXRoz_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_AXR_ArtXRoz_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only KMR rows tagged 'AXR' whose KMR_TabelaID equals an inserted AXR_ID are removed.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_AXR_ArtXRoz_Insert_Komunikacja 
    ON AXR_ArtXRoz AFTER INSERT 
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
