/*
 * Builds the stored-object description of an AFTER DELETE trigger on BKS_BiezacaKontrolaStanu,
 * whose T-SQL logs each deleted ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0. Unlike the
 * other delete triggers in this document, this script has no leading blank line, no IF EXISTS
 * guard, no filter for IDs that are already logged and no KMR_KomunikacjaRekordy cleanup.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_BKS_BiezacaKontrolaStanu_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
             DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_BKS_BiezacaKontrolaStanu_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;

            var sb = new StringBuilder();
            sb.Append("CREATE TRIGGER AutoTrigger_BKS_BiezacaKontrolaStanu_Delete_Komunikacja ");
            sb.AppendLine();
            sb.Append("    ON BKS_BiezacaKontrolaStanu AFTER DELETE ");
            sb.AppendLine();
            sb.Append("AS");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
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
            sb.Append("        'BKS_BiezacaKontrolaStanu', ");
            sb.AppendLine();
            sb.Append("        BKS_ID, ");
            sb.AppendLine();
            sb.Append("        0 ");
            sb.AppendLine();
            // With no NOT EXISTS filter, an ID already present in URE_UsunieteRekordy is logged
            // again; a delete that removes no rows inserts nothing, because DELETED is then empty.
            sb.Append("    FROM Deleted ");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();

            result._Text = sb.ToString();
            return result;
        }

    }
}
