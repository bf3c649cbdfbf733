using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the AFTER DELETE trigger for SUS_StronyUstawienia, which queues the deleted IDs for
    /// synchronisation.
    /// </summary>
    public class AutoTrigger_SUS_StronyUstawienia_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_SUS_StronyUstawienia_Delete_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. URE_CzyWyslane
            // starts at 0 so that the row will be sent. KMR uses the short code 'SUS', while URE
            // uses the full name. The KMR cleanup runs in every case.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SUS_StronyUstawienia_Delete_Komunikacja 
    ON SUS_StronyUstawienia AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SUS_StronyUstawienia', 
        SUS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SUS_StronyUstawienia' and URE_TabelaID = SUS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SUS' AND KMR_TabelaID = SUS_ID

END
";
            return _DBStoredObject;
        }
    }
}
