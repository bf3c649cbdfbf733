/*
 * Builds a DBStoredObject for a SQL Server AFTER UPDATE trigger on
 * SAU_SposobyAutoryzacjiTransakcji. For each updated row, the trigger deletes the
 * KMR_KomunikacjaRekordy rows marked with the prefix 'SAU' and that row's SAU_ID.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Update_Komunikacja 
    {

        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            StoredTrigger._Name = "AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Update_Komunikacja";
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // Inserted holds the values after the update. If SAU_ID itself changes, entries under
            // the new ID are removed and entries under the old ID remain.
            StoredTrigger._Text = @"
CREATE TRIGGER AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Update_Komunikacja 
    ON SAU_SposobyAutoryzacjiTransakcji AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SAU' AND KMR_TabelaID = SAU_ID

END
";
            #endregion -------------------------------------------   ------------------------------------------

            return StoredTrigger;
        }
    }
}
