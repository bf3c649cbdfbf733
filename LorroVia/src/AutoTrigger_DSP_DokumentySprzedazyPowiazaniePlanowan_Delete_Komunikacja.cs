/*
 * Builds a DBStoredObject whose text creates an AFTER DELETE trigger on
 * DSP_DokumentySprzedazyPowiazaniePlanowan that records each deleted DSP_ID in URE_UsunieteRekordy
 * with URE_CzyWyslane 0.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DSP_DokumentySprzedazyPowiazaniePlanowan_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_DSP_DokumentySprzedazyPowiazaniePlanowan_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The insert reads Deleted directly with no duplicate check, so a repeated deletion of
            // an already logged ID adds a second URE row. An empty delete inserts none.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DSP_DokumentySprzedazyPowiazaniePlanowan_Delete_Komunikacja 
    ON DSP_DokumentySprzedazyPowiazaniePlanowan AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSP_DokumentySprzedazyPowiazaniePlanowan', 
        DSP_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
