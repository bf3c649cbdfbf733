/*
 * Builds the stored definition of an AFTER DELETE trigger on ROI_RozchodIdealny. The trigger
 * records each deleted ROI_ID in URE_UsunieteRekordy under the full table name, with
 * URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROI_RozchodIdealny_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ROI_RozchodIdealny_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // The SELECT adds one URE row for every row in Deleted, so a statement that deletes
            // nothing adds nothing.
            obj._Text =  @"CREATE TRIGGER AutoTrigger_ROI_RozchodIdealny_Delete_Komunikacja 
    ON ROI_RozchodIdealny AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ROI_RozchodIdealny', 
        ROI_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
