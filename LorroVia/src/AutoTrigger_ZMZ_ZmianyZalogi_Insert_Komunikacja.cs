/*
 * Builds the definition of an AFTER INSERT trigger on ZMZ_ZmianyZalogi and returns it as a
 * DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZMZ_ZmianyZalogi_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZMZ_ZmianyZalogi_Insert_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // KMR_KomunikacjaRekordy rows tagged 'ZMZ' whose KMR_TabelaID equals a newly inserted
            // ZMZ_ID are deleted, taking row-level locks.
            o._Text = @"CREATE TRIGGER AutoTrigger_ZMZ_ZmianyZalogi_Insert_Komunikacja 
    ON ZMZ_ZmianyZalogi AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZMZ' AND KMR_TabelaID = ZMZ_ID

END
";
            return o;
        }
    }
}
