/*
 * Builds a stored-object description of an AFTER INSERT trigger on PRP_PromocjePunktowe. The
 * trigger deletes each KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is 'PRP' and whose
 * KMR_TabelaID equals the PRP_ID of an inserted row.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PRP_PromocjePunktowe_Insert_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_PRP_PromocjePunktowe_Insert_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // The join is on the Inserted pseudo-table, so a multi-row insert clears the KMR rows
            // for every new PRP_ID in one statement.
            retVal._Text = @"CREATE TRIGGER AutoTrigger_PRP_PromocjePunktowe_Insert_Komunikacja 
    ON PRP_PromocjePunktowe AFTER INSERT 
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
