/*
 * Describes an AFTER INSERT trigger on RXO_RozXObr. One DELETE joined to Inserted removes every
 * KMR_KomunikacjaRekordy row tagged 'RXO' whose KMR_TabelaID equals a newly inserted RXO_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RXO_RozXObr_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RXO_RozXObr_Insert_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"CREATE TRIGGER AutoTrigger_RXO_RozXObr_Insert_Komunikacja 
    ON RXO_RozXObr AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXO' AND KMR_TabelaID = RXO_ID

END
"
            };
        }
    }
}
