/*
 * Builds the description of an after-delete trigger on SSX_SchematySurowcowPowiazania: the
 * returned object holds its name, the TR type and the CREATE TRIGGER script, which this method
 * does not run.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_SSX_SchematySurowcowPowiazania_Delete_Komunikacja
	{

		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_SSX_SchematySurowcowPowiazania_Delete_Komunikacja";
			storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The IF governs only the INSERT, NOT EXISTS keeps one URE row per table name and ID,
			// and KMR rows are matched by the short name 'SSX' rather than the full table name.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SSX_SchematySurowcowPowiazania_Delete_Komunikacja 
    ON SSX_SchematySurowcowPowiazania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SSX_SchematySurowcowPowiazania', 
        SSX_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SSX_SchematySurowcowPowiazania' and URE_TabelaID = SSX_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SSX' AND KMR_TabelaID = SSX_ID

END
";
			return storedObject;
		}

	}
}
