/*
 * Builds a stored-object description of an AFTER INSERT trigger on PUK_PulpityKomendyObiektow. The
 * trigger removes the KMR_KomunikacjaRekordy rows tagged 'PUK' whose KMR_TabelaID equals the
 * PUK_ID of any inserted row.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PUK_PulpityKomendyObiektow_Insert_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_PUK_PulpityKomendyObiektow_Insert_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // Joining on Inserted handles multi-row inserts in one DELETE; an insert of zero rows
            // joins nothing and deletes nothing.
            retVal._Text = @"CREATE TRIGGER AutoTrigger_PUK_PulpityKomendyObiektow_Insert_Komunikacja 
    ON PUK_PulpityKomendyObiektow AFTER INSERT 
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
