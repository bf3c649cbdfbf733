/*
 * Supplies a stored-object descriptor for an AFTER INSERT trigger on ARU_ArtykulyUkryte;
 * CreateStoredObject fills its name, TR type and SQL text and returns it.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARU_ArtykulyUkryte_Insert_Komunikacja
    {
        /// <summary>
        /// Builds a new descriptor on each call and only sets its three fields; nothing here runs
        /// the SQL.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            result._Name = "AutoTrigger_ARU_ArtykulyUkryte_Insert_Komunikacja";
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // AFTER INSERT removes KMR_KomunikacjaRekordy entries tagged 'ARU' whose ID matches an
            // inserted ARU_ID.
            result._Text = @"CREATE TRIGGER AutoTrigger_ARU_ArtykulyUkryte_Insert_Komunikacja 
    ON ARU_ArtykulyUkryte AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ARU' AND KMR_TabelaID = ARU_ID

END
";

            return result;
        }
    }
}
