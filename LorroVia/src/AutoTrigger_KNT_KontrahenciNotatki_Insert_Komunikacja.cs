/*
 * Defines an AFTER INSERT trigger on dbo.KNT_KontrahenciNotatki, packed as a DBStoredObject, that
 * deletes the KMR_KomunikacjaRekordy entries for each newly stored note.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KNT_KontrahenciNotatki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sto = new DBStoredObject();

            sto._Name = @"AutoTrigger_KNT_KontrahenciNotatki_Insert_Komunikacja";
            sto._Typ = DBStoredObjectTypes.TR;
            // KMR rows are matched on the short prefix 'KNT', not on the full table name.
            sto._Text = @"CREATE TRIGGER AutoTrigger_KNT_KontrahenciNotatki_Insert_Komunikacja 
    ON dbo.KNT_KontrahenciNotatki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KNT' AND KMR_TabelaID = KNT_ID

END
";

            return sto;
        }
    }
}
