using TortaDor;

namespace LorroVia
{
/// <summary>
/// Records each deleted phone in URE_UsunieteRekordy as unsent, then drops its
/// KMR_KomunikacjaRekordy rows. If any deleted ID is already recorded, the insert is skipped for
/// the whole batch, including IDs not yet recorded.
/// </summary>
public class AutoTrigger_TEL_Telefony_Delete_Komunikacja
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_TEL_Telefony_Delete_Komunikacja";
t._Typ = DBStoredObjectTypes.dbsotTrigger;

t._Text = @"
CREATE TRIGGER AutoTrigger_TEL_Telefony_Delete_Komunikacja 
    ON TEL_Telefony AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'TEL_Telefony' and URE_TabelaID = TEL_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TEL_Telefony', 
        TEL_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TEL' AND KMR_TabelaID = TEL_ID

END
";

return t; }
}
}
