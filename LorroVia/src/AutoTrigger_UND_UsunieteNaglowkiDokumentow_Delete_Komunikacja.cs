/*
 * Builds a stored-object record holding the SQL text of an AFTER DELETE trigger that logs deleted
 * document-header IDs into URE_UsunieteRekordy.
 */
namespace LorroVia
{
    public class AutoTrigger_UND_UsunieteNaglowkiDokumentow_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_UND_UsunieteNaglowkiDokumentow_Delete_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Selecting from Deleted yields one logged row per removed record, even for multi-row
            // deletes, each marked with URE_CzyWyslane 0.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_UND_UsunieteNaglowkiDokumentow_Delete_Komunikacja 
    ON UND_UsunieteNaglowkiDokumentow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UND_UsunieteNaglowkiDokumentow', 
        UND_ID, 
        0 
    FROM Deleted 

END
";
            return storedObject;
        }
    }
}
