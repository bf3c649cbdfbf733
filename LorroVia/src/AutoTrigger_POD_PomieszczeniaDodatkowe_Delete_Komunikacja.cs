using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Holds the script for the AFTER DELETE trigger on POD_PomieszczeniaDodatkowe, which feeds
    /// inter-site sending of deleted rooms.
    /// </summary>
    public class AutoTrigger_POD_PomieszczeniaDodatkowe_Delete_Komunikacja
    {

    public static DBStoredObject CreateStoredObject() {
            DBStoredObject _Obj = new DBStoredObject();
            _Obj._Name = "AutoTrigger_POD_PomieszczeniaDodatkowe_Delete_Komunikacja";
            _Obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Sync markers
            // are matched by the short prefix 'POD', while URE uses the full table name.
            _Obj._Text = @"
CREATE TRIGGER AutoTrigger_POD_PomieszczeniaDodatkowe_Delete_Komunikacja 
    ON POD_PomieszczeniaDodatkowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'POD_PomieszczeniaDodatkowe', 
        POD_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'POD_PomieszczeniaDodatkowe' and URE_TabelaID = POD_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'POD' AND KMR_TabelaID = POD_ID

END
";
            return _Obj;
        }

    }
}
