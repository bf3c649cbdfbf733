/*
 * Builds a descriptor for an AFTER DELETE trigger on UST_Usterki. The trigger's set-based INSERT
 * ... SELECT over Deleted writes one URE_UsunieteRekordy row per removed row, holding the table
 * name, its UST_ID and 0 in URE_CzyWyslane.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UST_Usterki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_UST_Usterki_Delete_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            so._Text = 
@"CREATE TRIGGER AutoTrigger_UST_Usterki_Delete_Komunikacja 
    ON UST_Usterki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UST_Usterki', 
        UST_ID, 
        0 
    FROM Deleted 

END
";
            return so;
        }

    }

}
