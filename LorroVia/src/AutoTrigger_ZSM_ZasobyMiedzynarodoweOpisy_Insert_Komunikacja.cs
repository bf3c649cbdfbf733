/*
 * Returns the text of an AFTER INSERT trigger on ZSM_ZasobyMiedzynarodoweOpisy, marked as type TR.
 * It deletes KMR_KomunikacjaRekordy rows whose table name is 'ZSM' and whose ID matches an
 * inserted ZSM_ID; with no match it deletes nothing.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Insert_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Insert_Komunikacja 
    ON ZSM_ZasobyMiedzynarodoweOpisy AFTER INSERT 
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
