/*
 * Supplies an AFTER UPDATE trigger on ZSL_ZamowieniaSzablonyLinijki that deletes
 * KMR_KomunikacjaRekordy rows tagged 'ZSL' for each updated row, in the same form as the insert
 * trigger for this table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update_Komunikacja
    /// </summary>
    public class AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update_Komunikacja
    {
        /// <summary>
        /// Tworzy obiekt DBStoredObject dla obiektu AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update_Komunikacja 
        /// </summary>
        /// <returns>Zwraca obiekt DBStoredObject zawierajacy definicje obiektu AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update_Komunikacja</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Inserted holds post-update values, so if ZSL_ID itself changes, KMR rows keyed to
            // the old ID stay. An update that touches no rows leaves Inserted empty and deletes
            // nothing.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update_Komunikacja 
    ON ZSL_ZamowieniaSzablonyLinijki AFTER UPDATE 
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
