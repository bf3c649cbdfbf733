/*
 * Defines an AFTER DELETE trigger on KXF_KogXFrb, wrapped in a DBStoredObject, that logs each
 * deleted row as unsent in URE_UsunieteRekordy and removes its KMR_KomunikacjaRekordy entries.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXF_KogXFrb_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sto = new DBStoredObject();

            sto._Name = @"AutoTrigger_KXF_KogXFrb_Delete_Komunikacja";
            // URE stores the full table name 'KXF_KogXFrb' with URE_CzyWyslane 0, while KMR is
            // matched on the short 'KXF'. The IF EXISTS guard covers only the insert.
            sto._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // runs regardless.
            sto._Text = @"
CREATE TRIGGER AutoTrigger_KXF_KogXFrb_Delete_Komunikacja 
    ON KXF_KogXFrb AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KXF_KogXFrb', 
        KXF_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KXF_KogXFrb' and URE_TabelaID = KXF_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KXF' AND KMR_TabelaID = KXF_ID

END
";

            return sto;
        }
    }
}
