/*
 * Builds a DBStoredObject for an AFTER DELETE trigger on PPN_ProcesyProdukcyjneNaglowki. The
 * trigger logs every deleted PPN_ID in URE_UsunieteRekordy under the full table name, with
 * URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PPN_ProcesyProdukcyjneNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PPN_ProcesyProdukcyjneNaglowki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // There is no existence check, so each deleted row adds a URE_UsunieteRekordy row even
            // when that table name and ID is already listed. No KMR_KomunikacjaRekordy rows are
            // removed.
            obj._Text =
@"CREATE TRIGGER AutoTrigger_PPN_ProcesyProdukcyjneNaglowki_Delete_Komunikacja 
    ON PPN_ProcesyProdukcyjneNaglowki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PPN_ProcesyProdukcyjneNaglowki', 
        PPN_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }

    }


}
