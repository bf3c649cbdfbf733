/*
 * Returns a DBStoredObject of type TR whose text creates an AFTER INSERT trigger on
 * REN_RecepturyNaglowki.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_REN_RecepturyNaglowki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_REN_RecepturyNaglowki_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // Each inserted REN_ID removes the KMR_KomunikacjaRekordy rows tagged 'REN' with that
            // ID, inside the inserting statement's transaction.
            dbObj._Text =
@"CREATE TRIGGER AutoTrigger_REN_RecepturyNaglowki_Insert_Komunikacja 
    ON REN_RecepturyNaglowki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'REN' AND KMR_TabelaID = REN_ID

END
";
            return dbObj;
        }
    }
}
