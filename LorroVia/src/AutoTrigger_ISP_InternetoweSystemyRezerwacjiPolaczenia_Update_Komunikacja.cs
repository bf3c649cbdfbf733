/*
 * Builds an AFTER UPDATE trigger on ISP_InternetoweSystemyRezerwacjiPolaczenia that runs for every
 * session. It deletes the KMR_KomunikacjaRekordy rows tagged 'ISP' for each updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Update_Komunikacja";
            objTrg._Typ = DBStoredObjectTypes.TR;
            // Because the join uses Inserted, rows are matched on their post-update ISP_ID, so a
            // row whose id was changed is matched only by its new id.
            objTrg._Text = @"
CREATE TRIGGER AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Update_Komunikacja 
    ON ISP_InternetoweSystemyRezerwacjiPolaczenia AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ISP' AND KMR_TabelaID = ISP_ID

END
";
            return objTrg;
        }
    }
}
