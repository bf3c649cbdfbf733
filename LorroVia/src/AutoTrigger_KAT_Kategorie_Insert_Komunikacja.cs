/*
 * Returns a stored-object record whose text defines a trigger that runs after rows are inserted
 * into KAT_Kategorie.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAT_Kategorie_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KAT_Kategorie_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // For each inserted category, KMR_KomunikacjaRekordy rows tagged 'KAT' with the same
            // record ID are deleted under row locks.
            obj._Text = @"CREATE TRIGGER AutoTrigger_KAT_Kategorie_Insert_Komunikacja 
    ON dbo.KAT_Kategorie AFTER INSERT 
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
