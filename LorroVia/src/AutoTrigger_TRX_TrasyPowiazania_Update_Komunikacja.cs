using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Class for creating the trigger AutoTrigger_TRX_TrasyPowiazania_Update_Komunikacja on TRX_TrasyPowiazania table
    /// </summary>
    public class AutoTrigger_TRX_TrasyPowiazania_Update_Komunikacja
    {
        /// <summary>
        /// Method for creating the trigger
        /// </summary>
        /// <returns>Trigger S4HdbObject class</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            // After an update, the KMR_KomunikacjaRekordy entries for the changed TRX rows are
            // deleted, keyed by the prefix 'TRX' rather than the full table name.
            dbStoredObject._Name = "AutoTrigger_TRX_TrasyPowiazania_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR; 
            // The join is on the new TRX_ID values, so if an update changes TRX_ID, entries under
            // the old ID stay.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_TRX_TrasyPowiazania_Update_Komunikacja 
    ON TRX_TrasyPowiazania AFTER UPDATE 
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
