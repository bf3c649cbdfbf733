/*
 * Builds the stored-object description of an AFTER DELETE trigger on AXB_ArtXBra, with the T-SQL
 * text assembled in a StringBuilder. After rows are deleted, the trigger logs their IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane set to 0. It then removes the matching
 * KMR_KomunikacjaRekordy entries, which are keyed by the short prefix 'AXB' rather than by the
 * full table name.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_AXB_ArtXBra_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
             DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_AXB_ArtXBra_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;

            var sb = new StringBuilder();
            sb.AppendLine();
            sb.Append("CREATE TRIGGER AutoTrigger_AXB_ArtXBra_Delete_Komunikacja ");
            sb.AppendLine();
            sb.Append("    ON AXB_ArtXBra AFTER DELETE ");
            sb.AppendLine();
            sb.Append("AS");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
            sb.AppendLine();
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            sb.Append("IF EXISTS(SELECT 1 FROM DELETED)");
            sb.AppendLine();
            sb.Append("    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (");
            sb.AppendLine();
            sb.Append("        URE_TabelaNazwa, ");
            sb.AppendLine();
            sb.Append("        URE_TabelaID, ");
            sb.AppendLine();
            sb.Append("        URE_CzyWyslane)");
            sb.AppendLine();
            sb.Append("    SELECT ");
            sb.AppendLine();
            sb.Append("        'AXB_ArtXBra', ");
            sb.AppendLine();
            sb.Append("        AXB_ID, ");
            sb.AppendLine();
            sb.Append("        0 ");
            sb.AppendLine();
            // Example: deleting IDs 5 and 7 when ('AXB_ArtXBra', 5) is already logged adds only
            // ('AXB_ArtXBra', 7, 0); the NOLOCK read may also see uncommitted log rows.
            sb.Append("    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'AXB_ArtXBra' and URE_TabelaID = AXB_ID) ");
            sb.AppendLine();
            sb.AppendLine();
            // There is no BEGIN/END, so the IF EXISTS above guards only the INSERT; this DELETE
            // runs on every firing, and with an empty DELETED its join matches nothing.
            sb.Append("    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) ");
            sb.AppendLine();
            sb.Append("    FROM KMR_KomunikacjaRekordy ");
            sb.AppendLine();
            sb.Append("    JOIN DELETED ON KMR_TabelaNazwa = 'AXB' AND KMR_TabelaID = AXB_ID");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();

            result._Text = sb.ToString();
            return result;
        }

    }
}
