/*
 * Builds the definition of an AFTER DELETE trigger on SXM_SspXMag. It records each deleted SXM_ID
 * in URE_UsunieteRekordy with URE_CzyWyslane set to 0 and drops the matching
 * KMR_KomunikacjaRekordy rows tagged 'SXM'.
 */
namespace LorroVia 
{ 
    public class AutoTrigger_SXM_SspXMag_Delete_Komunikacja 
    { 
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            objDBStoredObject._Name = "AutoTrigger_SXM_SspXMag_Delete_Komunikacja"; 
            // The IF EXISTS guards only the URE insert. The KMR delete runs on every firing,
            // including a delete that removed no rows.
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXM_SspXMag_Delete_Komunikacja 
    ON SXM_SspXMag AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXM_SspXMag', 
        SXM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXM_SspXMag' and URE_TabelaID = SXM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXM' AND KMR_TabelaID = SXM_ID

END
"; 

            return objDBStoredObject; 
        } 

    } 
}
