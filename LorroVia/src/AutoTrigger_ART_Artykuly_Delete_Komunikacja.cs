using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger on ART_Artykuly. It records deleted product IDs in
    /// URE_UsunieteRekordy, marked as not yet sent, and removes their KMR_KomunikacjaRekordy
    /// entries.
    /// </summary>
    public class AutoTrigger_ART_Artykuly_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_ART_Artykuly_Delete_Komunikacja";
            SO._Typ = DBStoredObjectTypes.TR;
            // The NOT EXISTS test is applied to each deleted ID, so only IDs not yet in URE are
            // recorded and the others from the same statement are skipped. KMR rows
            // are matched on the short key 'ART', while URE uses the full table name.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ART_Artykuly_Delete_Komunikacja 
    ON ART_Artykuly AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ART_Artykuly' and URE_TabelaID = ART_ID))
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ART_Artykuly', 
        ART_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy WHERE URE_TabelaNazwa = 'ART_Artykuly' and URE_TabelaID = ART_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ART' AND KMR_TabelaID = ART_ID

END
";
return SO;
}
}
}
