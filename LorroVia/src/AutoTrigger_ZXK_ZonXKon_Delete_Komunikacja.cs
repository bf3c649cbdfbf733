/*
 * Builds the SQL for an AFTER DELETE trigger on ZXK_ZonXKon. The trigger records every deleted
 * ZXK_ID in URE_UsunieteRekordy under the table name 'ZXK_ZonXKon'.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXK_ZonXKon_Delete_Komunikacja
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "AutoTrigger_ZXK_ZonXKon_Delete_Komunikacja";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each deleted row adds one URE row with URE_CzyWyslane 0. There is no check for an
            // existing entry, so deleting the same ID twice leaves two rows.
            _Trigger._Text =
@"CREATE TRIGGER AutoTrigger_ZXK_ZonXKon_Delete_Komunikacja 
    ON ZXK_ZonXKon AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXK_ZonXKon', 
        ZXK_ID, 
        0 
    FROM Deleted 

END
";
            return _Trigger;
        }
    }
}
