/*
 * Builds an AFTER DELETE trigger on RAO_RachunkiOdroczone. The trigger copies each deleted row's
 * RAO_ID into URE_UsunieteRekordy under the table name 'RAO_RachunkiOdroczone', with
 * URE_CzyWyslane set to 0.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_RAO_RachunkiOdroczone_Delete_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_RAO_RachunkiOdroczone_Delete_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // One URE row is inserted per deleted row, with no lookup of existing entries. A
            // DELETE that removes no rows inserts nothing. This text does not touch
            // KMR_KomunikacjaRekordy.
            retVal._Text = @"CREATE TRIGGER AutoTrigger_RAO_RachunkiOdroczone_Delete_Komunikacja 
    ON RAO_RachunkiOdroczone AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RAO_RachunkiOdroczone', 
        RAO_ID, 
        0 
    FROM Deleted 

END
";
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
