// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER INSERT trigger on DOK_DokumentyOkresy that deletes the
    /// KMR_KomunikacjaRekordy rows matching each inserted DOK_ID.
    /// </summary>
    public class AutoTrigger_DOK_DokumentyOkresy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DOK_DokumentyOkresy_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // KMR rows are keyed by the short code 'DOK' rather than the full table name, so the
            // join needs that code to line up.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DOK_DokumentyOkresy_Insert_Komunikacja 
    ON DOK_DokumentyOkresy AFTER INSERT 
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
