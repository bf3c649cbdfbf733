/*
 * Builds a stored-object description of an AFTER UPDATE trigger on PRP_PromocjePunktowe. The
 * trigger deletes the KMR_KomunikacjaRekordy rows tagged 'PRP' whose KMR_TabelaID matches an
 * updated row.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PRP_PromocjePunktowe_Update_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_PRP_PromocjePunktowe_Update_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the rows' values after the update, so the KMR rows removed are those
            // keyed by each PRP_ID as it stands after the change.
            retVal._Text = @"
CREATE TRIGGER AutoTrigger_PRP_PromocjePunktowe_Update_Komunikacja 
    ON PRP_PromocjePunktowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRP' AND KMR_TabelaID = PRP_ID

END
";
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
