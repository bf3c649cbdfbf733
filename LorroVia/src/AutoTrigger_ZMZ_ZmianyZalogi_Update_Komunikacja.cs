/*
 * Builds the definition of an AFTER UPDATE trigger on ZMZ_ZmianyZalogi and returns it as a
 * DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZMZ_ZmianyZalogi_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZMZ_ZmianyZalogi_Update_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // Any UPDATE statement, even one that leaves values unchanged, deletes the 'ZMZ'
            // KMR_KomunikacjaRekordy rows whose KMR_TabelaID matches an updated row's ZMZ_ID.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ZMZ_ZmianyZalogi_Update_Komunikacja 
    ON ZMZ_ZmianyZalogi AFTER UPDATE 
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
