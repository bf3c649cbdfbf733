/*
 * Builds the description of an AFTER DELETE trigger on ZTV_ZasobyTelewizory that queues each
 * deleted ID in URE_UsunieteRekordy and clears its KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
    public class AutoTrigger_ZTV_ZasobyTelewizory_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var obj = new TortaDor.DBStoredObject();
            obj._Name = @"AutoTrigger_ZTV_ZasobyTelewizory_Delete_Komunikacja";
            // The IF EXISTS guards only the INSERT; the DELETE after it always runs but joins
            // DELETED, so an empty delete removes nothing.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows use the
            // short code 'ZTV', not the full table name.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZTV_ZasobyTelewizory_Delete_Komunikacja 
    ON ZTV_ZasobyTelewizory AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZTV_ZasobyTelewizory', 
        ZTV_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZTV_ZasobyTelewizory' and URE_TabelaID = ZTV_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZTV' AND KMR_TabelaID = ZTV_ID

END
";

            // The method only builds the object; nothing here runs against the database.
            return obj;

        }
    }
}
