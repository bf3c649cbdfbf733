/*
 * Provides the name, trigger type and creation script for an AFTER DELETE trigger on
 * CRX_CRMPowiazania that adds one URE_UsunieteRekordy row per deleted CRX_ID, with URE_CzyWyslane
 * set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRX_CRMPowiazania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_CRX_CRMPowiazania_Delete_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Rows are inserted without first checking URE_UsunieteRekordy for an existing entry,
            // and KMR_KomunikacjaRekordy is left untouched.
            dBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_CRX_CRMPowiazania_Delete_Komunikacja 
    ON CRX_CRMPowiazania AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CRX_CRMPowiazania', 
        CRX_ID, 
        0 
    FROM Deleted 

END
";
            return dBStoredObject;
        }
    }
}
