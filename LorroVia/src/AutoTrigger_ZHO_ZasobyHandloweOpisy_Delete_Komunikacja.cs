using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that records deleted ZHO_ZasobyHandloweOpisy rows in
    /// URE_UsunieteRekordy, marked unsent, for the branch sites.
    /// </summary>
    public class AutoTrigger_ZHO_ZasobyHandloweOpisy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            dbTrigger._Name = "AutoTrigger_ZHO_ZasobyHandloweOpisy_Delete_Komunikacja";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Communication rows
            // are removed using the short prefix 'ZHO', not the full table name used in URE.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZHO_ZasobyHandloweOpisy_Delete_Komunikacja 
    ON ZHO_ZasobyHandloweOpisy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZHO_ZasobyHandloweOpisy', 
        ZHO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZHO_ZasobyHandloweOpisy' and URE_TabelaID = ZHO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZHO' AND KMR_TabelaID = ZHO_ID

END
";
            return dbTrigger;
        }
    }
}
