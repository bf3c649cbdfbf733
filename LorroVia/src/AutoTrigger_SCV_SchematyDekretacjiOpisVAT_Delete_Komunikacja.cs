/*
 * Builds the descriptor for a SQL Server AFTER DELETE trigger on SCV_SchematyDekretacjiOpisVAT,
 * holding its name, type and creation script. The trigger records deleted SCV_ID values in
 * URE_UsunieteRekordy as unsent (URE_CzyWyslane 0) and removes KMR_KomunikacjaRekordy rows keyed
 * by the short table name 'SCV'.
 */
namespace LorroVia
{
    public class AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            // This matches the name in the CREATE TRIGGER statement below.
            result._Name = "AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Delete_Komunikacja";
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // runs every time, whatever that test returns.
            result._Text = @"
CREATE TRIGGER AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Delete_Komunikacja 
    ON SCV_SchematyDekretacjiOpisVAT AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SCV_SchematyDekretacjiOpisVAT', 
        SCV_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SCV_SchematyDekretacjiOpisVAT' and URE_TabelaID = SCV_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SCV' AND KMR_TabelaID = SCV_ID

END
";
            // Each call returns a new descriptor; nothing is run against the database here.
            return result;
        }
    }
}
