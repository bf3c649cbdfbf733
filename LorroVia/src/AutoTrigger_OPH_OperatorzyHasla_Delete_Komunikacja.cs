namespace LorroVia
{
    // 1 class per file
    public class AutoTrigger_OPH_OperatorzyHasla_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_OPH_OperatorzyHasla_Delete_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;

    //the Text string is automatically generated from SQL. Do not edit manually.

    //~~~~~~Generator_Text~~~~~~
            o._Text =
@"CREATE TRIGGER AutoTrigger_OPH_OperatorzyHasla_Delete_Komunikacja 
    ON OPH_OperatorzyHasla AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OPH_OperatorzyHasla', 
        OPH_ID, 
        0 
    FROM Deleted 

END
";
    //~~~~~~End_Generator_Text~~~~~~


            return o;
        }
    }
}
