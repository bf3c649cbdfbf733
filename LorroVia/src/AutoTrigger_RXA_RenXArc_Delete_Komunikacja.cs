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
            so._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are then
            // matched by the short prefix 'RXA', not the full table name.
            so._Text = @"
CREATE TRIGGER AutoTrigger_RXA_RenXArc_Delete_Komunikacja 
    ON RXA_RenXArc AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXA_RenXArc', 
        RXA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXA_RenXArc' and URE_TabelaID = RXA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXA' AND KMR_TabelaID = RXA_ID

END
";
            return so;
        }
    }
}
