namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for ZGZ_ZywienieGrupyZywieniowe that records deletions for
    /// sync.
    /// </summary>
    public class AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var obj = new TortaDor.DBStoredObject();
            obj._Name = @"AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are
            // matched by the short code 'ZGZ' and are removed even when no URE row is written.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZGZ_ZywienieGrupyZywieniowe_Delete_Komunikacja 
    ON ZGZ_ZywienieGrupyZywieniowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZGZ_ZywienieGrupyZywieniowe', 
        ZGZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZGZ_ZywienieGrupyZywieniowe' and URE_TabelaID = ZGZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZGZ' AND KMR_TabelaID = ZGZ_ID

END
";

            return obj;

        }
    }
}
