namespace LorroVia
{
    /// <summary>
    /// Any update to PRZ_Przyciski clears the matching 'PRZ' KMR rows, keyed by the new PRZ_ID.
    /// </summary>
    public class AutoTrigger_PRZ_Przyciski_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject tmpStoredObject = new TortaDor.DBStoredObject();
            tmpStoredObject._Name = "AutoTrigger_PRZ_Przyciski_Update_Komunikacja";
            tmpStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join uses Inserted, so the rows removed are those keyed by the post-update ids.
            tmpStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PRZ_Przyciski_Update_Komunikacja 
    ON PRZ_Przyciski AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRZ' AND KMR_TabelaID = PRZ_ID

END
";


            return tmpStoredObject;

        }
    }
}
