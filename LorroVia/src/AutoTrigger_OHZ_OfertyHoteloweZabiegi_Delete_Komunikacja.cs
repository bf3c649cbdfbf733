namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that records deleted OHZ rows for replication and drops
    /// their sync markers. Only deleted IDs not already in URE_UsunieteRekordy are inserted. URE
    /// stores the full table name, but KMR matches on the 'OHZ' prefix.
    /// </summary>
    public class AutoTrigger_OHZ_OfertyHoteloweZabiegi_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            objDBStoredObject._Name = "AutoTrigger_OHZ_OfertyHoteloweZabiegi_Delete_Komunikacja";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OHZ_OfertyHoteloweZabiegi_Delete_Komunikacja 
    ON OHZ_OfertyHoteloweZabiegi AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OHZ_OfertyHoteloweZabiegi', 
        OHZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OHZ_OfertyHoteloweZabiegi' and URE_TabelaID = OHZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OHZ' AND KMR_TabelaID = OHZ_ID

END
";
            return objDBStoredObject;
        }
    }

}
