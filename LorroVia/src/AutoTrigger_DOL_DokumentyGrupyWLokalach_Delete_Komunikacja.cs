namespace LorroVia
{
    /// <summary>
    /// AFTER DELETE trigger that keeps a record of removed DOL_DokumentyGrupyWLokalach rows so the
    /// deletions can be sent on to other sites.
    /// </summary>
    public class AutoTrigger_DOL_DokumentyGrupyWLokalach_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dsoDBStoredObject = new TortaDor.DBStoredObject();
            dsoDBStoredObject._Name = "AutoTrigger_DOL_DokumentyGrupyWLokalach_Delete_Komunikacja";
            dsoDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
            // not under that IF and always runs. KMR uses the short prefix 'DOL', while URE uses
            // the full table name.
            dsoDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_DOL_DokumentyGrupyWLokalach_Delete_Komunikacja 
    ON DOL_DokumentyGrupyWLokalach AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DOL_DokumentyGrupyWLokalach', 
        DOL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'DOL_DokumentyGrupyWLokalach' and URE_TabelaID = DOL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'DOL' AND KMR_TabelaID = DOL_ID

END
";

    return dsoDBStoredObject;
        }
    }
} 
