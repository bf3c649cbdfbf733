/*
 * Supplies the SQL for an AFTER INSERT trigger on JSL_JadlospisySzablonyLinijki, packed into a
 * DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AFTER INSERT trigger on JSL_JadlospisySzablonyLinijki that clears KMR_KomunikacjaRekordy
    /// entries keyed 'JSL' for inserted IDs.
    /// </summary>
    public class AutoTrigger_JSL_JadlospisySzablonyLinijki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_JSL_JadlospisySzablonyLinijki_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // The join matches each inserted row on KMR_TabelaID = JSL_ID under the short key
            // 'JSL', so a multi-row insert clears the entries for every new ID in one statement.
            obj._Text = @"CREATE TRIGGER AutoTrigger_JSL_JadlospisySzablonyLinijki_Insert_Komunikacja 
    ON JSL_JadlospisySzablonyLinijki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'JSL' AND KMR_TabelaID = JSL_ID

END
";
            return obj;
        }
    }
}
