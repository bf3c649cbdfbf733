using TortaDor;

namespace LorroVia
{
/// <summary>
/// After delete, the removed EXS_IDs are recorded in URE_UsunieteRekordy as not yet sent
/// (URE_CzyWyslane = 0), and their KMR markers keyed 'EXS' are cleared. Only deleted IDs not
/// already in URE_UsunieteRekordy are inserted.
/// </summary>
public class AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Delete_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject st = new DBStoredObject();
        st._Name = "AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Delete_Komunikacja";
        st._Typ = DBStoredObjectTypes.TR;
        st._Text = "CREATE TRIGGER AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Delete_Komunikacja " + @"
    ON dbo.EXS_EwidencjaStratDefinicjaKlawiszy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'EXS_EwidencjaStratDefinicjaKlawiszy', 
        EXS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'EXS_EwidencjaStratDefinicjaKlawiszy' and URE_TabelaID = EXS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'EXS' AND KMR_TabelaID = EXS_ID

END
";
        return st;
    }

}

}
