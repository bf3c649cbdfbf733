/*
 * Builds the definition of an AFTER INSERT trigger on PRZ_Przyciski that removes
 * KMR_KomunikacjaRekordy rows whose 'PRZ' prefix and ID match a newly inserted record.
 */
namespace LorroVia
{
    public class AutoTrigger_PRZ_Przyciski_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_PRZ_Przyciski_Insert_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Every row in Inserted is joined, so a multi-row insert clears the entries of each
            // new PRZ_ID.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_PRZ_Przyciski_Insert_Komunikacja 
    ON PRZ_Przyciski AFTER INSERT 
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
