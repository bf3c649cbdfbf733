namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger for ZHN_ZasobyHandloweNaglowki that queues deletions for
    /// sync.
    /// </summary>
    public class AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var obj = new TortaDor.DBStoredObject();
            obj._Name = @"AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR uses the
            // short code 'ZHN'. New URE rows start with URE_CzyWyslane 0, which marks them as not
            // yet sent.
            obj._Text = @"CREATE TRIGGER AutoTrigger_ZHN_ZasobyHandloweNaglowki_Delete_Komunikacja 
    ON dbo.ZHN_ZasobyHandloweNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZHN_ZasobyHandloweNaglowki', 
        ZHN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZHN_ZasobyHandloweNaglowki' and URE_TabelaID = ZHN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZHN' AND KMR_TabelaID = ZHN_ID

END
";

            return obj;

        }
    }
}
