/*
 * Builds the stored-object description of an AFTER DELETE trigger on AXK_ArtXKat, with the T-SQL
 * text assembled in a StringBuilder. After rows are deleted, the trigger logs their IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane set to 0. It then removes the matching
 * KMR_KomunikacjaRekordy entries, which are keyed by the short prefix 'AXK' rather than by the
 * full table name.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_AXK_ArtXKat_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
             DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_AXK_ArtXKat_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;

            var sb = new StringBuilder();
            sb.AppendLine();
            sb.Append("CREATE TRIGGER AutoTrigger_AXK_ArtXKat_Delete_Komunikacja ");
            sb.AppendLine();
            sb.Append("    ON AXK_ArtXKat AFTER DELETE ");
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
            sb.Append("        'AXK_ArtXKat', ");
            sb.AppendLine();
            sb.Append("        AXK_ID, ");
            sb.AppendLine();
            sb.Append("        0 ");
            sb.AppendLine();
            // Example: deleting IDs 3 and 9 when ('AXK_ArtXKat', 9) is already logged adds only
            // ('AXK_ArtXKat', 3, 0); the NOLOCK read may also see uncommitted log rows.
            sb.Append("    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'AXK_ArtXKat' and URE_TabelaID = AXK_ID) ");
            sb.AppendLine();
            sb.AppendLine();
            // There is no BEGIN/END, so the IF EXISTS above guards only the INSERT; this DELETE
            // runs on every firing, and with an empty DELETED its join matches nothing.
            sb.Append("    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) ");
            sb.AppendLine();
            sb.Append("    FROM KMR_KomunikacjaRekordy ");
            sb.AppendLine();
            sb.Append("    JOIN DELETED ON KMR_TabelaNazwa = 'AXK' AND KMR_TabelaID = AXK_ID");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();

            result._Text = sb.ToString();
            return result;
        }

    }
}
