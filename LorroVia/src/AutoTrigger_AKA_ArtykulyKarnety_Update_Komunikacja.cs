/*
 * Builds the definition of an AFTER UPDATE trigger on AKA_ArtykulyKarnety that deletes the
 * KMR_KomunikacjaRekordy rows keyed 'AKA' whose KMR_TabelaID matches an updated row.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The AKA_ArtykulyKarnety update trigger clears the KMR_KomunikacjaRekordy rows keyed 'AKA'
    /// for each updated AKA_ID.
    /// </summary>
    public class AutoTrigger_AKA_ArtykulyKarnety_Update_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AKA_ArtykulyKarnety_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The join reads Inserted, not Deleted, so an update that changes AKA_ID clears
            // entries under the new ID.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AKA_ArtykulyKarnety_Update_Komunikacja 
    ON AKA_ArtykulyKarnety AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AKA' AND KMR_TabelaID = AKA_ID

END
";

            return storedObject;
        }
    }
}
