using TortaDor;

#pragma warning disable 1591

namespace LorroVia
{
    public class AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger for ZSL_ZamowieniaSzablonyLinijki. The per-row NOT EXISTS
        /// guards only the INSERT into URE_UsunieteRekordy, so a deletion is queued for sync at
        /// most once per ID. The KMR_KomunikacjaRekordy cleanup runs on every delete and matches on
        /// the short prefix 'ZSL', not the full table name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Delete_Komunikacja 
    ON ZSL_ZamowieniaSzablonyLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZSL_ZamowieniaSzablonyLinijki', 
        ZSL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZSL_ZamowieniaSzablonyLinijki' and URE_TabelaID = ZSL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZSL' AND KMR_TabelaID = ZSL_ID

END
";
            return dbStoredObject;
        }
    }
}
