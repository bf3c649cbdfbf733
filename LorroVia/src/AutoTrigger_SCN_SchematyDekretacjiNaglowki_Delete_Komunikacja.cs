/*
 * Builds a DBStoredObject for a SQL Server AFTER DELETE trigger on SCN_SchematyDekretacjiNaglowki.
 * The trigger logs deleted SCN_IDs into URE_UsunieteRekordy under the full table name with
 * URE_CzyWyslane 0. It then clears the KMR_KomunikacjaRekordy rows keyed by the short prefix 'SCN'
 * and the same IDs.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_SCN_SchematyDekretacjiNaglowki_Delete_Komunikacja 
    {

        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            StoredTrigger._Name = "AutoTrigger_SCN_SchematyDekretacjiNaglowki_Delete_Komunikacja";
            // Example: delete SCN_IDs 5 and 7 while URE already holds
            // SCN_SchematyDekretacjiNaglowki/5. Only 7 is inserted into URE, but the KMR rows for
            // SCN 5 and SCN 7 are both removed.
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // runs whether or not that insert happened.
            StoredTrigger._Text = @"
CREATE TRIGGER AutoTrigger_SCN_SchematyDekretacjiNaglowki_Delete_Komunikacja 
    ON SCN_SchematyDekretacjiNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SCN_SchematyDekretacjiNaglowki', 
        SCN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SCN_SchematyDekretacjiNaglowki' and URE_TabelaID = SCN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SCN' AND KMR_TabelaID = SCN_ID

END
";
            #endregion -------------------------------------------   ------------------------------------------

            return StoredTrigger;
        }
    }
}
