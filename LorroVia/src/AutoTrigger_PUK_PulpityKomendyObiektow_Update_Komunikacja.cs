/*
 * Builds a stored-object description of an AFTER UPDATE trigger on PUK_PulpityKomendyObiektow. The
 * trigger deletes the KMR_KomunikacjaRekordy rows tagged 'PUK' for every updated PUK_ID.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PUK_PulpityKomendyObiektow_Update_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_PUK_PulpityKomendyObiektow_Update_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // Inserted carries the post-update values, so the KMR rows matched are those for each
            // PUK_ID after the change, one DELETE covering all updated rows.
            retVal._Text = @"
CREATE TRIGGER AutoTrigger_PUK_PulpityKomendyObiektow_Update_Komunikacja 
    ON PUK_PulpityKomendyObiektow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUK' AND KMR_TabelaID = PUK_ID

END
";
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
