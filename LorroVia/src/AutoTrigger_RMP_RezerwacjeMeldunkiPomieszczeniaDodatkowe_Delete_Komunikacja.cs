/*
 * Builds the definition of an AFTER DELETE trigger on
 * RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe. For every deleted row, the trigger inserts one
 * URE_UsunieteRekordy row holding the table name, that row's RMP_ID and URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_Delete_Komunikacja";
            SO._Typ = DBStoredObjectTypes.TR;
            // Selecting from Deleted covers a multi-row delete in one set-based insert. A delete
            // that removes no rows inserts nothing.
            SO._Text = @"CREATE TRIGGER AutoTrigger_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_Delete_Komunikacja 
    ON RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe', 
        RMP_ID, 
        0 
    FROM Deleted 

END
";
            return SO;
        }
    }
}
