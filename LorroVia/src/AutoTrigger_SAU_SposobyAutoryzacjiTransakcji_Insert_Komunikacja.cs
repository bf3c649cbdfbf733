/*
 * Builds a DBStoredObject for a SQL Server AFTER INSERT trigger on
 * SAU_SposobyAutoryzacjiTransakcji. The trigger deletes every KMR_KomunikacjaRekordy row whose
 * table name is the short prefix 'SAU' and whose table ID equals the SAU_ID of a newly inserted
 * row. It writes nothing else.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Insert_Komunikacja 
    {

        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            StoredTrigger._Name = "AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Insert_Komunikacja";
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // The join reads the Inserted pseudo-table, so a multi-row insert clears the entries
            // for all its rows in one statement.
            StoredTrigger._Text = @"
CREATE TRIGGER AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Insert_Komunikacja 
    ON SAU_SposobyAutoryzacjiTransakcji AFTER INSERT 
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
