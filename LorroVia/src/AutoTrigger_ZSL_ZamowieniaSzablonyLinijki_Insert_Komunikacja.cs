/*
 * Supplies an AFTER INSERT trigger on ZSL_ZamowieniaSzablonyLinijki, returned as a DBStoredObject.
 * The trigger removes KMR_KomunikacjaRekordy rows tagged 'ZSL' whose KMR_TabelaID equals a newly
 * inserted ZSL_ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Insert_Komunikacja
    /// </summary>
    public class AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Insert_Komunikacja
    {
        /// <summary>
        /// Tworzy obiekt DBStoredObject dla obiektu AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Insert_Komunikacja 
        /// </summary>
        /// <returns>Zwraca obiekt DBStoredObject zawierajacy definicje obiektu AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Insert_Komunikacja</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The join matches on the short code 'ZSL', not on the full table name used in
            // URE_UsunieteRekordy. A multi-row insert clears all matching KMR rows in one
            // statement.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Insert_Komunikacja 
    ON ZSL_ZamowieniaSzablonyLinijki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZSL' AND KMR_TabelaID = ZSL_ID

END
";
            return dbStoredObject;
        }

    }
}
