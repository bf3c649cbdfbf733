namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for MXA. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted. After that, the KMR markers with the 'MXA' prefix for
    /// those rows are removed.
    /// </summary>
    public class AutoTrigger_MXA_MagXArt_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            objDBStoredObject._Name = "AutoTrigger_MXA_MagXArt_Delete_Komunikacja";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_MXA_MagXArt_Delete_Komunikacja 
    ON MXA_MagXArt AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'MXA_MagXArt', 
        MXA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'MXA_MagXArt' and URE_TabelaID = MXA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'MXA' AND KMR_TabelaID = MXA_ID

END
";
            return objDBStoredObject;
        }
    }

}
