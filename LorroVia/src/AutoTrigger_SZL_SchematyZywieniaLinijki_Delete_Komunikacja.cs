namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Plik wygenerwany automatycznie 2021-08-13 09:37:45
    /// Trigger wymuszający akceptację stanowisk dla rekordów.
    /// Trigger należy wymieniać tylko na trigger z tej samej serii lub trigger przejściowy autoTrigger_XXX_Insert_Komunikacja_Temp
    /// </summary>
    public class AutoTrigger_SZL_SchematyZywieniaLinijki_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger for SZL_SchematyZywieniaLinijki. Only deleted IDs not
        /// already in URE_UsunieteRekordy are inserted. It then removes matching
        /// KMR_KomunikacjaRekordy rows stored under the short prefix SZL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var dbo = new DBStoredObject();
            dbo._Name = @"AutoTrigger_SZL_SchematyZywieniaLinijki_Delete_Komunikacja";
            dbo._Typ = DBStoredObjectTypes.TR;
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_SZL_SchematyZywieniaLinijki_Delete_Komunikacja 
    ON SZL_SchematyZywieniaLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SZL_SchematyZywieniaLinijki', 
        SZL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SZL_SchematyZywieniaLinijki' and URE_TabelaID = SZL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SZL' AND KMR_TabelaID = SZL_ID

END
";
            return dbo;
        }
    }
}
