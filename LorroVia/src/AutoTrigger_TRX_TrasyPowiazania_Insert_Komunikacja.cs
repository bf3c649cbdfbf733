using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Class for creating the trigger AutoTrigger_TRX_TrasyPowiazania_Insert_Komunikacja on TRX_TrasyPowiazania table
    /// </summary>
    public class AutoTrigger_TRX_TrasyPowiazania_Insert_Komunikacja
    {
        /// <summary>
        /// Method for creating the trigger
        /// </summary>
        /// <returns>Trigger S4HdbObject class</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            // After an insert, any KMR_KomunikacjaRekordy entries under prefix 'TRX' with a
            // matching TRX_ID are removed, so a reused ID does not keep old entries.
            dbStoredObject._Name = "AutoTrigger_TRX_TrasyPowiazania_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR; 
            // The prefix 'TRX' must match the one used by the update trigger, or the two triggers
            // clear different entries.
            dbStoredObject._Text = 
@"CREATE TRIGGER AutoTrigger_TRX_TrasyPowiazania_Insert_Komunikacja 
    ON TRX_TrasyPowiazania AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TRX' AND KMR_TabelaID = TRX_ID

END
";
            return dbStoredObject;
        }

    }
}
