/*
 * Supplies an AFTER DELETE trigger for OPP_OperatorzyPunkty that records each deleted OPP_ID in
 * URE_UsunieteRekordy under the name 'OPP_OperatorzyPunkty', with URE_CzyWyslane set to 0.
 */
using System.Data.SqlClient;

using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OPP_OperatorzyPunkty_Delete_Komunikacja
    {
        #region Definicja procedury: OPP_OperatorzyPunkty_Delete_Komunikacja_AutoTrigger

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_OPP_OperatorzyPunkty_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // This INSERT does not check whether URE_UsunieteRekordy already lists an ID, and a
            // statement that deletes no rows inserts nothing.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_OPP_OperatorzyPunkty_Delete_Komunikacja 
    ON OPP_OperatorzyPunkty AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OPP_OperatorzyPunkty', 
        OPP_ID, 
        0 
    FROM Deleted 

END
";

            return dbObj;
        }


        #endregion

    }
}
