/*
 * Returns the description of an after-delete trigger on STA_Stanowiska that logs each deleted
 * STA_ID in URE_UsunieteRekordy as unsent (0) and removes its KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_STA_Stanowiska_Delete_Komunikacja
	{

		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_STA_Stanowiska_Delete_Komunikacja";
			storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
			// With no deleted rows the INSERT is skipped and the DELETE join matches nothing; KMR
			// rows use the prefix 'STA', while URE rows use the full table name.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_STA_Stanowiska_Delete_Komunikacja 
    ON STA_Stanowiska AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'STA_Stanowiska', 
        STA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'STA_Stanowiska' and URE_TabelaID = STA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'STA' AND KMR_TabelaID = STA_ID

END
";
			return storedObject;
		}

	}
}
