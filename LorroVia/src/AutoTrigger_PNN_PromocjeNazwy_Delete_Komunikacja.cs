using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Defines an AFTER DELETE trigger that queues deleted PNN_ID values in URE_UsunieteRekordy.
    /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The
    /// KMR_KomunikacjaRekordy cleanup is not part of that IF and always runs.
    /// </summary>
    public class AutoTrigger_PNN_PromocjeNazwy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PNN_PromocjeNazwy_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text =
@"
CREATE TRIGGER AutoTrigger_PNN_PromocjeNazwy_Delete_Komunikacja 
    ON PNN_PromocjeNazwy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PNN_PromocjeNazwy', 
        PNN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PNN_PromocjeNazwy' and URE_TabelaID = PNN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PNN' AND KMR_TabelaID = PNN_ID

END
";
            return obj;
        }

    }


}
