/*
 * Supplies the SQL definition of an AFTER DELETE trigger on ZPL_ZamowieniaProdukcjiLinijki,
 * wrapped in a DBStoredObject for a caller to create. The trigger copies each deleted ZPL_ID into
 * URE_UsunieteRekordy with URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AutoTrigger_ZPL_ZamowieniaProdukcjiLinijki_Delete_Komunikacja
    /// </summary>
    public class AutoTrigger_ZPL_ZamowieniaProdukcjiLinijki_Delete_Komunikacja
    {
        /// <summary>
        /// Tworzy obiekt DBStoredObject dla obiektu AutoTrigger_ZPL_ZamowieniaProdukcjiLinijki_Delete_Komunikacja 
        /// </summary>
        /// <returns>Zwraca obiekt DBStoredObject zawierajacy definicje obiektu AutoTrigger_ZPL_ZamowieniaProdukcjiLinijki_Delete_Komunikacja</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            // The name matches the one in the CREATE TRIGGER text below, so keep the two in step
            // when renaming.
            dbStoredObject._Name = @"AutoTrigger_ZPL_ZamowieniaProdukcjiLinijki_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Unlike the ZHL delete trigger, there is no NOT EXISTS filter, so deleting an ID
            // already in URE_UsunieteRekordy adds another row for it.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_ZPL_ZamowieniaProdukcjiLinijki_Delete_Komunikacja 
    ON ZPL_ZamowieniaProdukcjiLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZPL_ZamowieniaProdukcjiLinijki', 
        ZPL_ID, 
        0 
    FROM Deleted 

END
";
            return dbStoredObject;
        }

    }
}
