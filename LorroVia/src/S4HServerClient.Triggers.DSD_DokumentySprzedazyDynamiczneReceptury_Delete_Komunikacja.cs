using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger on DSD_DokumentySprzedazyDynamiczneReceptury. It queues
    /// every deleted DSD_ID in URE_UsunieteRekordy as not yet sent.
    /// </summary>
    public class AutoTrigger_DSD_DokumentySprzedazyDynamiczneReceptury_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oStoredProcedure = new TortaDor.DBStoredObject();
            oStoredProcedure._Name = @"AutoTrigger_DSD_DokumentySprzedazyDynamiczneReceptury_Delete_Komunikacja";
            oStoredProcedure._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The logged table name must match the full name exactly, because URE rows are
            // identified by that string.
            oStoredProcedure._Text = @"CREATE TRIGGER AutoTrigger_DSD_DokumentySprzedazyDynamiczneReceptury_Delete_Komunikacja 
    ON DSD_DokumentySprzedazyDynamiczneReceptury AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSD_DokumentySprzedazyDynamiczneReceptury', 
        DSD_ID, 
        0 
    FROM Deleted 

END
";
            return oStoredProcedure;
        }
    }
}
