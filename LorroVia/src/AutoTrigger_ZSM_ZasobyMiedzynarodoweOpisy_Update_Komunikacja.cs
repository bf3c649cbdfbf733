/*
 * Returns the text of an AFTER UPDATE trigger on ZSM_ZasobyMiedzynarodoweOpisy, typed TR. It
 * clears KMR_KomunikacjaRekordy rows tagged 'ZSM' for each updated row, matching on the
 * post-update ZSM_ID, because it joins Inserted.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Update_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Update_Komunikacja 
    ON ZSM_ZasobyMiedzynarodoweOpisy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZSM' AND KMR_TabelaID = ZSM_ID

END
";
            return dBStoredObject;
        }
    }
}
