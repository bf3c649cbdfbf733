/*
 * Builds the definition of an AFTER DELETE trigger on PAN_Panstwa as a stored object with name,
 * type and SQL text. The trigger copies each deleted PAN_ID into URE_UsunieteRekordy marked unsent
 * (URE_CzyWyslane = 0). It also removes the KMR_KomunikacjaRekordy rows keyed by the short name
 * 'PAN', not the full table name, together with a deleted ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PAN_Panstwa_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            // Matches the trigger name in the SQL text.
            dbStoredObject._Name = "AutoTrigger_PAN_Panstwa_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The IF guards only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PAN_Panstwa_Delete_Komunikacja 
    ON PAN_Panstwa AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PAN_Panstwa', 
        PAN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PAN_Panstwa' and URE_TabelaID = PAN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PAN' AND KMR_TabelaID = PAN_ID

END
";
            return dbStoredObject;
        }
    }
}
