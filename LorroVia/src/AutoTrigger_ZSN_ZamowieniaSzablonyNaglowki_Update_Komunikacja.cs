/*
 * Builds the definition of an AFTER UPDATE trigger on ZSN_ZamowieniaSzablonyNaglowki and returns
 * it as a DBStoredObject with its name, type TR and creation SQL.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Update_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // The body runs once per UPDATE statement; when the statement touches zero rows,
            // Inserted is empty and the join deletes nothing from KMR_KomunikacjaRekordy.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Update_Komunikacja 
    ON ZSN_ZamowieniaSzablonyNaglowki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZSN' AND KMR_TabelaID = ZSN_ID

END
";
            return o;
        }
    }
}
