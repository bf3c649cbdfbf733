namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger that records deleted ZXC_ZasXZce IDs in URE_UsunieteRekordy
    /// and drops their KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_ZXC_ZasXZce_Delete_Komunikacja
    {
        /// <summary>
        /// Generuje obiekt ze skryptem
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject newStoredObject = new TortaDor.DBStoredObject();

            newStoredObject._Name = "AutoTrigger_ZXC_ZasXZce_Delete_Komunikacja";
            newStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT
            // falls under that IF, and the KMR delete always runs. KMR rows are matched by the
            // short prefix 'ZXC', while URE rows use the full table name.
            newStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXC_ZasXZce_Delete_Komunikacja 
    ON ZXC_ZasXZce AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXC_ZasXZce', 
        ZXC_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZXC_ZasXZce' and URE_TabelaID = ZXC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZXC' AND KMR_TabelaID = ZXC_ID

END
";

            return newStoredObject;
        }
    }
}
