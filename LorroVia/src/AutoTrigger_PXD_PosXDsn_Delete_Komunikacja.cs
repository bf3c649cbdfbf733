/*
 * Supplies the definition of an AFTER DELETE trigger on PXD_PosXDsn that writes each deleted
 * PXD_ID to URE_UsunieteRekordy under the name 'PXD_PosXDsn', with URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PXD_PosXDsn_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_PXD_PosXDsn_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // Every deleted row adds exactly one URE row, with no check for an existing entry, and
            // a delete that removes nothing inserts nothing.
            result._Text = @"CREATE TRIGGER AutoTrigger_PXD_PosXDsn_Delete_Komunikacja 
    ON PXD_PosXDsn AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PXD_PosXDsn', 
        PXD_ID, 
        0 
    FROM Deleted 

END
";
            return result;
        }

    }

}
