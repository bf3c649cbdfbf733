/*
 * Produces the DBStoredObject for an AFTER DELETE trigger on LXD_LokXDorNumeracjaDokumentow, with
 * the script in _Text and _Typ set to TR. Every deleted LXD_ID is queued in URE_UsunieteRekordy as
 * not yet sent (URE_CzyWyslane 0). The trigger then clears the matching KMR_KomunikacjaRekordy
 * entries.
 */
using System;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_LXD_LokXDorNumeracjaDokumentow_Delete_Komunikacja
	{
    /// <summary>
    /// The script text starts with a line break and ends with one after END.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
			DBStoredObject dbstObiekt = new DBStoredObject();
			// This is the same name the CREATE TRIGGER statement in _Text uses.
			dbstObiekt._Name = "AutoTrigger_LXD_LokXDorNumeracjaDokumentow_Delete_Komunikacja";
			dbstObiekt._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Without a BEGIN
			// block, only the INSERT depends on that test, and the KMR delete always runs.
			dbstObiekt._Text = System.Environment.NewLine +

"CREATE TRIGGER AutoTrigger_LXD_LokXDorNumeracjaDokumentow_Delete_Komunikacja " + System.Environment.NewLine +
"    ON LXD_LokXDorNumeracjaDokumentow AFTER DELETE " + System.Environment.NewLine +
"AS" + System.Environment.NewLine +
"BEGIN" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"IF EXISTS(SELECT 1 FROM DELETED)" + System.Environment.NewLine +
"    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (" + System.Environment.NewLine +
"        URE_TabelaNazwa, " + System.Environment.NewLine +
"        URE_TabelaID, " + System.Environment.NewLine +
"        URE_CzyWyslane)" + System.Environment.NewLine +
"    SELECT " + System.Environment.NewLine +
"        'LXD_LokXDorNumeracjaDokumentow', " + System.Environment.NewLine +
"        LXD_ID, " + System.Environment.NewLine +
"        0 " + System.Environment.NewLine +
"    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'LXD_LokXDorNumeracjaDokumentow' and URE_TabelaID = LXD_ID) " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) " + System.Environment.NewLine +
"    FROM KMR_KomunikacjaRekordy " + System.Environment.NewLine +
"    JOIN DELETED ON KMR_TabelaNazwa = 'LXD' AND KMR_TabelaID = LXD_ID" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"END" + System.Environment.NewLine;
			// Example: if one statement deletes IDs 3 and 9 and neither is logged yet, two URE
			// rows are added under 'LXD_LokXDorNumeracjaDokumentow'. KMR rows are matched on 'LXD'
			// plus the ID, so a KMR row for ('LXD', 3) goes while ('LGR', 3) stays.
			return dbstObiekt;
    }
	}
}
