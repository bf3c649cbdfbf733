// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER UPDATE trigger on DOK_DokumentyOkresy with the same body as the insert
    /// trigger: KMR_KomunikacjaRekordy rows for the updated rows are deleted.
    /// </summary>
    public class AutoTrigger_DOK_DokumentyOkresy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DOK_DokumentyOkresy_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The join uses Inserted, so KMR rows are matched by each row's ID after the update;
            // when DOK_ID itself changes, rows keyed by the old ID are left in place.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_DOK_DokumentyOkresy_Update_Komunikacja 
    ON DOK_DokumentyOkresy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'DOK' AND KMR_TabelaID = DOK_ID

END
";

            return dbObj;
        }
    }


}
