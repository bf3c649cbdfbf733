using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DOG_DokumentyGrupy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stor = new DBStoredObject();
            stor._Name = "AutoTrigger_DOG_DokumentyGrupy_Delete_Komunikacja";
            stor._Typ = DBStoredObjectTypes.TR;
// AFTER DELETE trigger: it queues deleted group IDs in URE_UsunieteRekordy with CzyWyslane = 0 so
// branches learn of the deletion. Only deleted IDs not already in URE_UsunieteRekordy are
// inserted.
stor._Text = @"
CREATE TRIGGER AutoTrigger_DOG_DokumentyGrupy_Delete_Komunikacja 
    ON DOG_DokumentyGrupy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DOG_DokumentyGrupy', 
        DOG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'DOG_DokumentyGrupy' and URE_TabelaID = DOG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'DOG' AND KMR_TabelaID = DOG_ID

END
";
            return stor;
        }
    }
}
