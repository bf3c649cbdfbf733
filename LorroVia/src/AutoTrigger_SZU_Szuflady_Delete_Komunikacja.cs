/*
 * Builds the definition of an AFTER DELETE trigger on SZU_Szuflady that records deleted IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane 0 and removes the matching KMR_KomunikacjaRekordy
 * entries.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SZU_Szuflady_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SZU_Szuflady_Delete_Komunikacja";
            // URE rows carry the full table name 'SZU_Szuflady', while KMR rows are matched by the
            // short name 'SZU' plus KMR_TabelaID. An empty DELETED makes the join remove nothing.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The IF covers only the INSERT. Only deleted IDs not already in URE_UsunieteRekordy
            // are inserted. The KMR cleanup runs every time.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SZU_Szuflady_Delete_Komunikacja 
    ON SZU_Szuflady AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SZU_Szuflady', 
        SZU_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SZU_Szuflady' and URE_TabelaID = SZU_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SZU' AND KMR_TabelaID = SZU_ID

END
";
            return storedObject;
        }
    }
}
