/*
 * Builds a DBStoredObject for a SQL Server AFTER INSERT trigger on SSG_StanowiskaSprzedazyGrupy.
 * The trigger deletes the KMR_KomunikacjaRekordy rows tagged with the prefix 'SSG' whose table ID
 * matches a newly inserted SSG_ID, and writes nothing else.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Insert_Komunikacja 
    {

        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            StoredTrigger._Name = "AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Insert_Komunikacja";
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // KMR rows tagged 'SSG' whose IDs are not in Inserted stay untouched. An insert of
            // several rows clears all their matching entries in one statement.
            StoredTrigger._Text = @"CREATE TRIGGER AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Insert_Komunikacja 
    ON SSG_StanowiskaSprzedazyGrupy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID = SSG_ID

END
";
            #endregion -------------------------------------------   ------------------------------------------

            return StoredTrigger;
        }
    }
}
