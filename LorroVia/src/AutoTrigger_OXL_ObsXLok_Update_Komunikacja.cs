namespace LorroVia
{
    // 1 class per file
    public class AutoTrigger_OXL_ObsXLok_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_OXL_ObsXLok_Update_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;

    //the Text string is automatically generated from SQL. Do not edit manually.

    //~~~~~~Generator_Text~~~~~~
            o._Text =
@"CREATE TRIGGER AutoTrigger_OXL_ObsXLok_Update_Komunikacja 
    ON dbo.OXL_ObsXLok AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXL' AND KMR_TabelaID = OXL_ID

END
";
    //~~~~~~End_Generator_Text~~~~~~


            return o;
        }
    }
}
