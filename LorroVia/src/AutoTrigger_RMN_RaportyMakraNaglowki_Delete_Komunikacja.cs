/*
 * Returns a DBStoredObject of type TR whose text creates an AFTER DELETE trigger on
 * RMN_RaportyMakraNaglowki. For each deleted row it records RMN_ID in URE_UsunieteRekordy with
 * URE_CzyWyslane 0, then removes that ID's KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RMN_RaportyMakraNaglowki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            // In the trigger text the IF EXISTS governs only the INSERT, since there is no
            // BEGIN...END; the KMR delete runs on every firing, even when Deleted is empty.
            dbObj._Name = "AutoTrigger_RMN_RaportyMakraNaglowki_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR uses the
            // short prefix 'RMN', while URE uses the full table name.
            dbObj._Text =
"\r\n" +
@"CREATE TRIGGER AutoTrigger_RMN_RaportyMakraNaglowki_Delete_Komunikacja 
    ON RMN_RaportyMakraNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RMN_RaportyMakraNaglowki', 
        RMN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RMN_RaportyMakraNaglowki' and URE_TabelaID = RMN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RMN' AND KMR_TabelaID = RMN_ID

END
";
            return dbObj;
        }
    }
}
