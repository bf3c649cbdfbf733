/*
 * Produces the script for an AFTER UPDATE trigger on OGT_ObiektyGrafikaTypowe that deletes
 * KMR_KomunikacjaRekordy entries keyed by 'OGT' and the updated OGT_ID values.
 */
namespace LorroVia
{
    public class AutoTrigger_OGT_ObiektyGrafikaTypowe_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            objDBStoredObject._Name = "AutoTrigger_OGT_ObiektyGrafikaTypowe_Update_Komunikacja";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inserted holds the new row images, so an update that changes OGT_ID clears markers
            // for the new ID, not the old one.
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OGT_ObiektyGrafikaTypowe_Update_Komunikacja 
    ON OGT_ObiektyGrafikaTypowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OGT' AND KMR_TabelaID = OGT_ID

END
";
            return objDBStoredObject;
        }
    }

}
