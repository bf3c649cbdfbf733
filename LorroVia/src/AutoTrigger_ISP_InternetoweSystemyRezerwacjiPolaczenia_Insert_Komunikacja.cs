/*
 * Builds an AFTER INSERT trigger on ISP_InternetoweSystemyRezerwacjiPolaczenia that runs for every
 * session. It deletes the KMR_KomunikacjaRekordy rows tagged 'ISP' whose KMR_TabelaID equals an
 * inserted ISP_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Insert_Komunikacja";
            objTrg._Typ = DBStoredObjectTypes.TR;
            // The join on Inserted handles any number of inserted rows in one set-based delete,
            // with no cursor.
            objTrg._Text = @"CREATE TRIGGER AutoTrigger_ISP_InternetoweSystemyRezerwacjiPolaczenia_Insert_Komunikacja 
    ON ISP_InternetoweSystemyRezerwacjiPolaczenia AFTER INSERT 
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
