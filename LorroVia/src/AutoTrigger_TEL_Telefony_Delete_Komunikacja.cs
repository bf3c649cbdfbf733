using TortaDor;

namespace LorroVia
{
/// <summary>
/// Records each deleted phone in URE_UsunieteRekordy as unsent, then drops its
/// KMR_KomunikacjaRekordy rows. Only deleted IDs not already in URE_UsunieteRekordy are
/// inserted.
/// </summary>
public class AutoTrigger_TEL_Telefony_Delete_Komunikacja
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_TEL_Telefony_Delete_Komunikacja";
t._Typ = DBStoredObjectTypes.TR;

t._Text = @"
CREATE TRIGGER AutoTrigger_TEL_Telefony_Delete_Komunikacja 
    ON TEL_Telefony AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TEL_Telefony', 
        TEL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TEL_Telefony' and URE_TabelaID = TEL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TEL' AND KMR_TabelaID = TEL_ID

END
";

return t; }
}
}
