/*
 * Builds, without running it, the definition of a SQL Server AFTER DELETE trigger on
 * SSN_SchematySurowcowNaglowki. The trigger logs each deleted SSN_ID in URE_UsunieteRekordy with
 * URE_CzyWyslane set to 0, and removes the matching KMR_KomunikacjaRekordy rows keyed by 'SSN'.
 */
namespace LorroVia {
	public class AutoTrigger_SSN_SchematySurowcowNaglowki_Delete_Komunikacja {
		/// <summary>
		/// Each call returns a new object.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject() {
			TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
			// The same string is used as the trigger name in the script.
			dbStoredObject._Name = "AutoTrigger_SSN_SchematySurowcowNaglowki_Delete_Komunikacja";
			dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
			// not under the IF and always runs.
			dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SSN_SchematySurowcowNaglowki_Delete_Komunikacja 
    ON SSN_SchematySurowcowNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SSN_SchematySurowcowNaglowki', 
        SSN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SSN_SchematySurowcowNaglowki' and URE_TabelaID = SSN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SSN' AND KMR_TabelaID = SSN_ID

END
";
			return dbStoredObject;
		}
	}
}
