/*
 * Returns a stored-object record whose text defines a trigger that runs after rows in
 * KAT_Kategorie are updated.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAT_Kategorie_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KAT_Kategorie_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // This is the same delete as the insert trigger: every updated KAT_ID removes its
            // KMR_KomunikacjaRekordy rows tagged 'KAT', because Inserted holds the new row images.
            obj._Text = @"CREATE TRIGGER AutoTrigger_KAT_Kategorie_Update_Komunikacja 
    ON dbo.KAT_Kategorie AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KAT' AND KMR_TabelaID = KAT_ID

END
";
            return obj;
        }

    }
}
