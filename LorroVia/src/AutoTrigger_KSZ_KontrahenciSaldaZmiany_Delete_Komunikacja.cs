/*
 * Builds the definition of an AFTER DELETE trigger on KSZ_KontrahenciSaldaZmiany that logs every
 * deleted KSZ_ID in URE_UsunieteRekordy, marked unsent by URE_CzyWyslane = 0.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    //146. Zmiany salda kontrahentow do synchronizacji
    public class AutoTrigger_KSZ_KontrahenciSaldaZmiany_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KSZ_KontrahenciSaldaZmiany_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The full table name 'KSZ_KontrahenciSaldaZmiany' goes into URE_TabelaNazwa, and
            // URE_TabelaID takes each row's KSZ_ID from Deleted.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_KSZ_KontrahenciSaldaZmiany_Delete_Komunikacja 
    ON KSZ_KontrahenciSaldaZmiany AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KSZ_KontrahenciSaldaZmiany', 
        KSZ_ID, 
        0 
    FROM Deleted 

END
";

            return dbStoredObject;
        }
    }
}
