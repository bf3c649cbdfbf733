/*
 * Builds the definition of an AFTER UPDATE trigger on PRZ_Przyciski that removes
 * KMR_KomunikacjaRekordy rows carrying the 'PRZ' prefix and an updated record's ID.
 */
namespace LorroVia
{
    public class AutoTrigger_PRZ_Przyciski_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_PRZ_Przyciski_Update_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // IDs come from Inserted, the post-update row versions, so the match uses each row's
            // current PRZ_ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PRZ_Przyciski_Update_Komunikacja 
    ON PRZ_Przyciski AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRZ' AND KMR_TabelaID = PRZ_ID

END
";


            return dbObj;

        }
    }
}
