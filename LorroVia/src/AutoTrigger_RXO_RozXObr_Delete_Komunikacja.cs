using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies an AFTER DELETE trigger that records deleted RXO_RozXObr rows in
    /// URE_UsunieteRekordy for synchronisation.
    /// </summary>
    public class AutoTrigger_RXO_RozXObr_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RXO_RozXObr_Delete_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The IF NOT EXISTS guards only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted. The KMR delete always runs and matches on the
            // short name 'RXO', not the full table name.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RXO_RozXObr_Delete_Komunikacja 
    ON RXO_RozXObr AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXO_RozXObr', 
        RXO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXO_RozXObr' and URE_TabelaID = RXO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXO' AND KMR_TabelaID = RXO_ID

END
";

            return _DBStoredObject;
        }
    }
}
