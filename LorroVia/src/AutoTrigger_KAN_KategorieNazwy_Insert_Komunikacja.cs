/*
 * Builds a DBStoredObject of type TR for an AFTER INSERT trigger on KAN_KategorieNazwy. The
 * trigger removes KMR_KomunikacjaRekordy rows that carry the short code 'KAN' and whose
 * KMR_TabelaID equals a newly inserted KAN_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAN_KategorieNazwy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_KAN_KategorieNazwy_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;

            result._Text = @"CREATE TRIGGER AutoTrigger_KAN_KategorieNazwy_Insert_Komunikacja 
    ON KAN_KategorieNazwy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KAN' AND KMR_TabelaID = KAN_ID

END
";
            return result;
        }
    }
}
