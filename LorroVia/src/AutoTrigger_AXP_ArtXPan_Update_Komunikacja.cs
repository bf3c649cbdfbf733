/*
 * Supplies, as a DBStoredObject of type TR, an AFTER UPDATE trigger on AXP_ArtXPan that deletes
 * KMR_KomunikacjaRekordy rows for the updated records.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXP_ArtXPan_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_AXP_ArtXPan_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only KMR rows tagged 'AXP' whose KMR_TabelaID equals an updated AXP_ID are removed.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_AXP_ArtXPan_Update_Komunikacja 
    ON AXP_ArtXPan AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXP' AND KMR_TabelaID = AXP_ID

END
";
            return dbObj;
        }
    }
}
