namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Plik wygenerwany automatycznie 2021-08-13 09:37:46
    /// Trigger wymuszający akceptację stanowisk dla rekordów.
    /// Trigger należy wymieniać tylko na trigger z tej samej serii lub trigger przejściowy autoTrigger_XXX_Insert_Komunikacja_Temp
    /// </summary>
    public class AutoTrigger_SXK_SspXKat_Insert_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER INSERT trigger for SXK_SspXKat. It clears KMR_KomunikacjaRekordy
        /// entries keyed by the short prefix SXK and the new IDs, so a re-inserted ID does not keep
        /// stale communication state.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var dbo = new DBStoredObject();
            dbo._Name = @"AutoTrigger_SXK_SspXKat_Insert_Komunikacja";
            dbo._Typ = DBStoredObjectTypes.TR;
            dbo._Text = @"CREATE TRIGGER AutoTrigger_SXK_SspXKat_Insert_Komunikacja 
    ON SXK_SspXKat AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXK' AND KMR_TabelaID = SXK_ID

END
";
            return dbo;
        }
    }
}
