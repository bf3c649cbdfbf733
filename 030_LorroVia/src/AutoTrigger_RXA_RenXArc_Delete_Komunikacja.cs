using TortaDor;

namespace LorroVia
{
    // Trigger dla tabeli RXA_RenXArc dla operacj: DELETE

    public class AutoTrigger_RXA_RenXArc_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger for RXA_RenXArc that queues deleted IDs for sync and
        /// drops their pending sync records.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_RXA_RenXArc_Delete_Komunikacja";
            so._Typ = DBStoredObjectTypes.Trigger;
            // Deleted IDs go into URE_UsunieteRekordy with URE_CzyWyslane = 0, skipped if that ID
            // is already listed. KMR rows are then matched by the short prefix 'RXA', not the full
            // table name.
            so._Text = @"
CREATE TRIGGER AutoTrigger_RXA_RenXArc_Delete_Komunikacja 
    ON RXA_RenXArc AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'RXA_RenXArc' and URE_TabelaID = RXA_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXA_RenXArc', 
        RXA_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXA' AND KMR_TabelaID = RXA_ID

END
";
            return so;
        }
    }
}
