/*
 * Returns a TR stored-object description for an AFTER DELETE trigger on PAR_Parametry. The trigger
 * records deleted PAR_ID values in URE_UsunieteRekordy with URE_CzyWyslane set to 0, then deletes
 * the KMR_KomunikacjaRekordy rows for the same IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PAR_Parametry_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisObj = new DBStoredObject();
			thisObj._Name = "AutoTrigger_PAR_Parametry_Delete_Komunikacja";
			thisObj._Typ = DBStoredObjectTypes.TR;
			// The IF covers only the INSERT. Only deleted IDs not already in URE_UsunieteRekordy
			// are inserted. The KMR cleanup always runs.
			thisObj._Text = @"
CREATE TRIGGER AutoTrigger_PAR_Parametry_Delete_Komunikacja 
    ON PAR_Parametry AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PAR_Parametry', 
        PAR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PAR_Parametry' and URE_TabelaID = PAR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PAR' AND KMR_TabelaID = PAR_ID

END
";
			return thisObj;
        }
	}
}
