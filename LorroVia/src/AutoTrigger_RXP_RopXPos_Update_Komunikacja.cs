/*
 * Builds an AFTER UPDATE trigger on RXP_RopXPos. It removes KMR_KomunikacjaRekordy entries tagged
 * 'RXP' for the updated rows.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_RXP_RopXPos_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_RXP_RopXPos_Update_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            
            // Rows are matched on the RXP_ID values in Inserted, so an entry is removed only when
            // its KMR_TabelaID equals an ID the row holds after the update.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RXP_RopXPos_Update_Komunikacja 
    ON RXP_RopXPos AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXP' AND KMR_TabelaID = RXP_ID

END
";
            
            return dBStoredObject;
            
        }

    }
}
