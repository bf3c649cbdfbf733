/*
 * Builds the definition of an AFTER DELETE trigger on BTB_BonyTypyBonow. It records each deleted
 * BTB_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0, then removes the matching
 * KMR_KomunikacjaRekordy rows. URE rows are keyed by the full table name, while KMR rows use the
 * short 'BTB'.
 */
namespace LorroVia
{
    public class AutoTrigger_BTB_BonyTypyBonow_Delete_Komunikacja
    {
        /// <summary>
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
        /// runs in every case.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_BTB_BonyTypyBonow_Delete_Komunikacja";
            dBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // A DELETE that removes no rows still fires the trigger; the IF EXISTS then skips only
            // the URE insert.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_BTB_BonyTypyBonow_Delete_Komunikacja 
    ON BTB_BonyTypyBonow AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'BTB_BonyTypyBonow', 
        BTB_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'BTB_BonyTypyBonow' and URE_TabelaID = BTB_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'BTB' AND KMR_TabelaID = BTB_ID

END
";
            return dBStoredObject;
        }
    }
}
