/*
 * Builds an AFTER INSERT trigger on ZSN_ZamowieniaSzablonyNaglowki that deletes
 * KMR_KomunikacjaRekordy rows matching the code 'ZSN' and each inserted ZSN_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oObj = new DBStoredObject();
            oObj._Name = "AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Insert_Komunikacja";
            oObj._Typ = DBStoredObjectTypes.TR;
            oObj._Text = "CREATE TRIGGER AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Insert_Komunikacja " +
@"
    ON ZSN_ZamowieniaSzablonyNaglowki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZSN' AND KMR_TabelaID = ZSN_ID

END
";
            
            return oObj;
        }
    }
}
