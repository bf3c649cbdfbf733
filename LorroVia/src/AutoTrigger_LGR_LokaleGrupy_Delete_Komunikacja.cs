/*
 * Builds the definition of an AFTER DELETE trigger on LGR_LokaleGrupy as a DBStoredObject, with
 * the CREATE TRIGGER script in _Text. The trigger logs each deleted LGR_ID in URE_UsunieteRekordy
 * with URE_CzyWyslane set to 0. It then removes the KMR_KomunikacjaRekordy rows that point at the
 * deleted records.
 */
using System;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_LGR_LokaleGrupy_Delete_Komunikacja
	{
    /// <summary>
    /// Each call returns a new object. Nothing here runs the script.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
			DBStoredObject dbstObiekt = new DBStoredObject();
			dbstObiekt._Name = "AutoTrigger_LGR_LokaleGrupy_Delete_Komunikacja";
			// Example: deleting IDs 5 and 7 when 5 is already logged inserts only
			// ('LGR_LokaleGrupy', 7, 0), yet removes the KMR rows for ('LGR', 5) and ('LGR', 7).
			// URE keys on the full table name while KMR keys on the prefix 'LGR'.
			dbstObiekt._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
			// runs in every case.
			dbstObiekt._Text = System.Environment.NewLine +

"CREATE TRIGGER AutoTrigger_LGR_LokaleGrupy_Delete_Komunikacja " + System.Environment.NewLine +
"    ON LGR_LokaleGrupy AFTER DELETE " + System.Environment.NewLine +
"AS" + System.Environment.NewLine +
"BEGIN" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"IF EXISTS(SELECT 1 FROM DELETED)" + System.Environment.NewLine +
"    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (" + System.Environment.NewLine +
"        URE_TabelaNazwa, " + System.Environment.NewLine +
"        URE_TabelaID, " + System.Environment.NewLine +
"        URE_CzyWyslane)" + System.Environment.NewLine +
"    SELECT " + System.Environment.NewLine +
"        'LGR_LokaleGrupy', " + System.Environment.NewLine +
"        LGR_ID, " + System.Environment.NewLine +
"        0 " + System.Environment.NewLine +
"    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'LGR_LokaleGrupy' and URE_TabelaID = LGR_ID) " + System.Environment.NewLine +
"" + System.Environment.NewLine +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) " + System.Environment.NewLine +
"    FROM KMR_KomunikacjaRekordy " + System.Environment.NewLine +
"    JOIN DELETED ON KMR_TabelaNazwa = 'LGR' AND KMR_TabelaID = LGR_ID" + System.Environment.NewLine +
"" + System.Environment.NewLine +
"END" + System.Environment.NewLine;
			return dbstObiekt;
    }
	}
}
