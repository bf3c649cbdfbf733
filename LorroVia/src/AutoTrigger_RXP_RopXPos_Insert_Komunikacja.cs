/*
 * Builds an AFTER INSERT trigger on RXP_RopXPos. It removes KMR_KomunikacjaRekordy entries tagged
 * with the short code 'RXP' whose KMR_TabelaID equals an inserted RXP_ID.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_RXP_RopXPos_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_RXP_RopXPos_Insert_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            
            // The join handles multi-row inserts, and an inserted row with no matching entry
            // deletes nothing.
            dBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_RXP_RopXPos_Insert_Komunikacja 
    ON RXP_RopXPos AFTER INSERT 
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
