/*
 * Builds a stored-object description of an AFTER UPDATE trigger on dbo.PUL_Pulpity. The trigger
 * deletes the KMR_KomunikacjaRekordy rows tagged 'PUL' whose KMR_TabelaID matches an updated row.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PUL_Pulpity_Update_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_PUL_Pulpity_Update_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // The table is schema-qualified with dbo here. KMR rows are matched on PUL_ID taken
            // from Inserted, covering all updated rows in one statement.
            retVal._Text = @"CREATE TRIGGER AutoTrigger_PUL_Pulpity_Update_Komunikacja 
    ON dbo.PUL_Pulpity AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUL' AND KMR_TabelaID = PUL_ID

END
";
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
