/*
 * Builds the definition of an AFTER DELETE trigger on KOD_KosztyDodatkowe that logs each deleted
 * KOD_ID as unsent in URE_UsunieteRekordy and removes its KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
    /// <summary>
    /// Trigger - AutoTrigger_KOD_KosztyDodatkowe_Delete_Komunikacja
    /// </summary>
    public class AutoTrigger_KOD_KosztyDodatkowe_Delete_Komunikacja
    {
        /// <summary>
        /// Metoda generuje definicje trigger. Tabela KOD_KosztyDodatkowe.
        /// </summary>
        /// <returns>Definicja trigger</returns>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
            dbTrigger._Name = "AutoTrigger_KOD_KosztyDodatkowe_Delete_Komunikacja";
            dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
			// IF EXISTS guards only the INSERT, and the DELETE joined to DELETED removes nothing
			// on an empty delete. NOT EXISTS keeps one log row per ID. URE keys rows by the full
			// table name, while KMR uses 'KOD'.
			dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_KOD_KosztyDodatkowe_Delete_Komunikacja 
    ON KOD_KosztyDodatkowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KOD_KosztyDodatkowe', 
        KOD_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KOD_KosztyDodatkowe' and URE_TabelaID = KOD_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KOD' AND KMR_TabelaID = KOD_ID

END
";
            return dbTrigger;
        }
    }
}
