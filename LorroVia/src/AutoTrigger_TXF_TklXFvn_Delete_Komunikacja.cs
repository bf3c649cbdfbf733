using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Class for creating the trigger AutoTrigger_TXF_TklXFvn_Delete_Komunikacja on TXF_TklXFvn table
    /// </summary>
    public class AutoTrigger_TXF_TklXFvn_Delete_Komunikacja
    {
        /// <summary>
        /// Method for creating the trigger
        /// </summary>
        /// <returns>Trigger S4HdbObject class</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            // This logs every deleted TXF_TklXFvn row in URE_UsunieteRekordy with URE_CzyWyslane =
            // 0, so the deletion can be sent to other sites.
            dbStoredObject._Name = "AutoTrigger_TXF_TklXFvn_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR; 
            // A delete that affects no rows adds nothing, because the insert selects from Deleted.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_TXF_TklXFvn_Delete_Komunikacja 
    ON TXF_TklXFvn AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TXF_TklXFvn', 
        TXF_ID, 
        0 
    FROM Deleted 

END
";
            return dbStoredObject;
        }

    }
}
