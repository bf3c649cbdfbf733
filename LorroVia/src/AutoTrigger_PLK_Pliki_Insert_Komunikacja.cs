/*
 * Builds a DBStoredObject holding a SQL Server AFTER INSERT trigger on PLK_Pliki. The trigger
 * deletes KMR_KomunikacjaRekordy rows tagged 'PLK' whose KMR_TabelaID equals an inserted PLK_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PLK_Pliki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PLK_Pliki_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // The join on Inserted covers multi-row inserts, clearing matches for every new
            // PLK_ID.
            obj._Text =
@"CREATE TRIGGER AutoTrigger_PLK_Pliki_Insert_Komunikacja 
    ON PLK_Pliki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PLK' AND KMR_TabelaID = PLK_ID

END
";
            return obj;
        }

    }


}
