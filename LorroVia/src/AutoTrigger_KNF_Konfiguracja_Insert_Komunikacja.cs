/*
 * Builds the descriptor for an AFTER INSERT trigger on KNF_Konfiguracja. The trigger deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KNF' whose KMR_TabelaID equals an inserted KNF_ID.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Klasa do obslugi obiektu DBStoredObject
    /// </summary>
    public class AutoTrigger_KNF_Konfiguracja_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_KNF_Konfiguracja_Insert_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join on Inserted limits the delete to rows of the firing statement, so an insert
            // of zero rows deletes nothing.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_KNF_Konfiguracja_Insert_Komunikacja 
    ON KNF_Konfiguracja AFTER INSERT 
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
