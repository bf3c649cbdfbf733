/*
 * Builds the descriptor for an AFTER DELETE trigger on STL_SrodkiTrwaleLinijki that copies each
 * deleted STL_ID into URE_UsunieteRekordy with the table name and URE_CzyWyslane 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_STL_SrodkiTrwaleLinijki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_STL_SrodkiTrwaleLinijki_Delete_Komunikacja";
            dbso._Typ = DBStoredObjectTypes.TR;
            // The INSERT reads the whole Deleted set, so a multi-row delete queues one URE row per
            // deleted row in a single statement.
            dbso._Text = @"CREATE TRIGGER AutoTrigger_STL_SrodkiTrwaleLinijki_Delete_Komunikacja 
    ON STL_SrodkiTrwaleLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'STL_SrodkiTrwaleLinijki', 
        STL_ID, 
        0 
    FROM Deleted 

END
";
            return dbso;
        }
    }
}
