/*
 * Builds the DBStoredObject for an AFTER DELETE trigger on RSG_RezerwacjeSegmenty that records
 * deleted IDs in URE_UsunieteRekordy with URE_CzyWyslane 0 and removes their
 * KMR_KomunikacjaRekordy entries.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Records deleted RSG_RezerwacjeSegmenty rows in URE_UsunieteRekordy and clears their KMR
    /// entries, which are keyed on 'RSG'.
    /// </summary>
    public class AutoTrigger_RSG_RezerwacjeSegmenty_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RSG_RezerwacjeSegmenty_Delete_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RSG_RezerwacjeSegmenty_Delete_Komunikacja 
    ON RSG_RezerwacjeSegmenty AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RSG_RezerwacjeSegmenty', 
        RSG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RSG_RezerwacjeSegmenty' and URE_TabelaID = RSG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RSG' AND KMR_TabelaID = RSG_ID

END
";

            // The IF EXISTS guards only the INSERT, and the KMR delete always runs. For example,
            // deleting RSG_ID 5 and 9 when 5 is already recorded adds one URE row for 9. It also
            // removes the KMR rows for 'RSG' with IDs 5 and 9.
            return _DBStoredObject;
        }
    }
}
