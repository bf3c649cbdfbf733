/*
 * Returns a DBStoredObject of type TR whose text creates an AFTER UPDATE trigger on
 * REN_RecepturyNaglowki, deleting KMR_KomunikacjaRekordy rows tagged 'REN' for each updated
 * REN_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_REN_RecepturyNaglowki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_REN_RecepturyNaglowki_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // The leading CRLF is only whitespace ahead of CREATE TRIGGER, which must still be the
            // first statement of its batch.
            dbObj._Text =
"\r\n" +
@"CREATE TRIGGER AutoTrigger_REN_RecepturyNaglowki_Update_Komunikacja 
    ON REN_RecepturyNaglowki AFTER UPDATE 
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
