/*
 * Builds the definition of an AFTER INSERT trigger on CEN_Cenniki. The trigger deletes every
 * KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is the short 'CEN' and whose KMR_TabelaID
 * equals an inserted CEN_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_CEN_Cenniki_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_CEN_Cenniki_Insert_Komunikacja";
            dBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_CEN_Cenniki_Insert_Komunikacja 
    ON CEN_Cenniki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'CEN' AND KMR_TabelaID = CEN_ID

END
";
            return dBStoredObject;
        }
    }
}
