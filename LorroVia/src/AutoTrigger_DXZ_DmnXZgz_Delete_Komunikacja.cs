using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger on DXZ_DmnXZgz. Each deleted ID is queued unsent in
    /// URE_UsunieteRekordy, with no duplicate check.
    /// </summary>
    public class AutoTrigger_DXZ_DmnXZgz_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject odo = new DBStoredObject();
            odo._Name = "AutoTrigger_DXZ_DmnXZgz_Delete_Komunikacja";
            odo._Typ = DBStoredObjectTypes.TR;
            odo._Text = @"CREATE TRIGGER AutoTrigger_DXZ_DmnXZgz_Delete_Komunikacja 
    ON DXZ_DmnXZgz AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DXZ_DmnXZgz', 
        DXZ_ID, 
        0 
    FROM Deleted 

END
";
            return odo;
        }
    }
}
