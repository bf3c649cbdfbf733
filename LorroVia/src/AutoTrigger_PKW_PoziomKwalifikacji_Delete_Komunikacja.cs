namespace LorroVia
{

/// <summary>
/// Holds the AFTER DELETE trigger text for PKW_PoziomKwalifikacji. It records deleted IDs in
/// URE_UsunieteRekordy with URE_CzyWyslane = 0 so that the deletions can be sent to other sites.
/// </summary>
public class AutoTrigger_PKW_PoziomKwalifikacji_Delete_Komunikacja
{
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
        TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
        dbObj._Name = "AutoTrigger_PKW_PoziomKwalifikacji_Delete_Komunikacja";
        dbObj._Typ = TortaDor.DBStoredObjectTypes.TR; // TRIGGER
        // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are matched
        // by the short prefix 'PKW', not the full table name.
        dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PKW_PoziomKwalifikacji_Delete_Komunikacja 
    ON PKW_PoziomKwalifikacji AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PKW_PoziomKwalifikacji', 
        PKW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PKW_PoziomKwalifikacji' and URE_TabelaID = PKW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PKW' AND KMR_TabelaID = PKW_ID

END
";

        return dbObj;
    }
    }
}
