/*
 * Builds the descriptor for an AFTER INSERT trigger on AXM_ArtXMag that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'AXM' whose KMR_TabelaID equals an inserted AXM_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXM_ArtXMag_Insert_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_AXM_ArtXMag_Insert_Komunikacja";
            dbso._Typ = DBStoredObjectTypes.TR;
            // Because the delete joins on Inserted, every row of a multi-row insert is matched.
            dbso._Text = @"CREATE TRIGGER AutoTrigger_AXM_ArtXMag_Insert_Komunikacja 
    ON AXM_ArtXMag AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXM' AND KMR_TabelaID = AXM_ID

END
";

            return dbso;
        }

    }
}
