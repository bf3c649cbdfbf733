/*
 * Builds the descriptor for an AFTER UPDATE trigger on KNF_Konfiguracja that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KNF' for each updated KNF_ID.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Klasa do obslugi obiektu DBStoredObject
    /// </summary>
    public class AutoTrigger_KNF_Konfiguracja_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_KNF_Konfiguracja_Update_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inside an update trigger, Inserted holds the rows after the change, so the match
            // uses the new KNF_ID values. The text starts with a newline.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_KNF_Konfiguracja_Update_Komunikacja 
    ON KNF_Konfiguracja AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KNF' AND KMR_TabelaID = KNF_ID

END
";
            return dbObj;
        }

    }
}
