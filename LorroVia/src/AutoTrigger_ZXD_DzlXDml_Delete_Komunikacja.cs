/*
 * Builds the definition of an AFTER DELETE trigger on ZXD_DzlXDml that copies each deleted ZXD_ID
 * into URE_UsunieteRekordy with URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{

    public class AutoTrigger_ZXD_DzlXDml_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
        	DBStoredObject theStoredObject = new DBStoredObject();
        	theStoredObject._Name = "AutoTrigger_ZXD_DzlXDml_Delete_Komunikacja";
            theStoredObject._Typ = DBStoredObjectTypes.TR;
            // There is no existence check, so an ID already listed gets another row.
            theStoredObject._Text = @"CREATE TRIGGER AutoTrigger_ZXD_DzlXDml_Delete_Komunikacja 
    ON ZXD_DzlXDml AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXD_DzlXDml', 
        ZXD_ID, 
        0 
    FROM Deleted 

END
";
            return theStoredObject;
		}
	}
}
