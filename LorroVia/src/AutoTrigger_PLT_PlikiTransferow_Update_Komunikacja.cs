/*
 * Builds the definition of an AFTER UPDATE trigger on PLT_PlikiTransferow that clears
 * KMR_KomunikacjaRekordy rows for each updated record.
 */
namespace LorroVia
{
    public class AutoTrigger_PLT_PlikiTransferow_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_PLT_PlikiTransferow_Update_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Matching uses the short prefix 'PLT', not the full table name, with the PLT_ID
            // values taken from Inserted.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PLT_PlikiTransferow_Update_Komunikacja 
    ON PLT_PlikiTransferow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PLT' AND KMR_TabelaID = PLT_ID

END
";


            return dbObj;

        }
    }
}
