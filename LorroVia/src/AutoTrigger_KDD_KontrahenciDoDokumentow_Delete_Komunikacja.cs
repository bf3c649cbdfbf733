/*
 * Builds the definition of an AFTER DELETE trigger on KDD_KontrahenciDoDokumentow that inserts one
 * URE_UsunieteRekordy row per deleted KDD_ID, tagged 'KDD_KontrahenciDoDokumentow' with
 * URE_CzyWyslane 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KDD_KontrahenciDoDokumentow_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KDD_KontrahenciDoDokumentow_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // No NOT EXISTS check is made here, so an ID already in URE_UsunieteRekordy gets
            // another row, and KMR rows are not touched.
            obj._Text = @"CREATE TRIGGER AutoTrigger_KDD_KontrahenciDoDokumentow_Delete_Komunikacja 
    ON KDD_KontrahenciDoDokumentow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KDD_KontrahenciDoDokumentow', 
        KDD_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
