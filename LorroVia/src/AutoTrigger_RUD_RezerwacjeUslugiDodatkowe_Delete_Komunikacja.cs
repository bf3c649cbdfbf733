/*
 * Builds an AFTER DELETE trigger on dbo.RUD_RezerwacjeUslugiDodatkowe. For each removed row, the
 * trigger writes a URE_UsunieteRekordy record holding the table name, the row's RUD_ID and
 * URE_CzyWyslane = 0.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_RUD_RezerwacjeUslugiDodatkowe_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_RUD_RezerwacjeUslugiDodatkowe_Delete_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            
            // The INSERT ... SELECT reads from Deleted, so a multi-row delete writes one record
            // for each deleted row.
            dBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_RUD_RezerwacjeUslugiDodatkowe_Delete_Komunikacja 
    ON dbo.RUD_RezerwacjeUslugiDodatkowe AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RUD_RezerwacjeUslugiDodatkowe', 
        RUD_ID, 
        0 
    FROM Deleted 

END
";
            
            return dBStoredObject;
            
        }

    }
}
