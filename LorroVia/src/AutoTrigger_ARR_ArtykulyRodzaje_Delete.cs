/*
 * Builds the stored-object description of an INSTEAD OF DELETE trigger on ARR_ArtykulyRodzaje,
 * made of a name, a type flag and T-SQL text assembled line by line in a StringBuilder. The
 * trigger takes the place of every delete on the table. For sessions whose application name is not
 * one of three listed names, it raises an error and rolls back the transaction. For those three
 * names its body does nothing, so the trigger itself removes no rows.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_ARR_ArtykulyRodzaje_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
             DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_ARR_ArtykulyRodzaje_Delete";
            result._Typ = DBStoredObjectTypes.TR;

            var sb = new StringBuilder();
            // The script starts with an empty line, and every Append is followed by AppendLine, so
            // each SQL clause sits on its own line.
            sb.AppendLine();
            sb.Append("CREATE TRIGGER AutoTrigger_ARR_ArtykulyRodzaje_Delete");
            sb.AppendLine();
            sb.Append("ON ARR_ArtykulyRodzaje");
            sb.AppendLine();
            sb.Append("INSTEAD OF DELETE");
            sb.AppendLine();
            sb.Append("AS");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
            sb.Append("SET NOCOUNT ON");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("DECLARE @Komunikat varchar(250)");
            sb.AppendLine();
            sb.Append("SET @Komunikat = ''");
            sb.AppendLine();
            sb.Append("DECLARE @NazwaTabeliMianownik varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliMianownik = 'ARR_ArtykulyRodzaje'");
            sb.AppendLine();
            sb.Append("DECLARE @NazwaTabeliDopelniacz varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliDopelniacz = 'ARR_ArtykulyRodzaje'");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("DECLARE @AppName NVARCHAR(50) ");
            sb.AppendLine();
            sb.Append("SET @AppName = APP_NAME() ");
            sb.AppendLine();
            // APP_NAME() returns the application name of the current session; only the three names
            // listed here get through without an error.
            sb.Append("IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') ");
            sb.AppendLine();
            sb.Append("BEGIN ");
            sb.AppendLine();
            sb.Append("  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik ");
            sb.AppendLine();
            sb.Append("  RAISERROR(@komunikat, 16, 1)");
            sb.AppendLine();
            // ROLLBACK TRAN undoes the caller's whole transaction, not only this delete, and
            // RETURN then ends the trigger.
            sb.Append("  ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("  RETURN");
            sb.AppendLine();
            sb.Append("  END");
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();

            result._Text = sb.ToString();
            return result;
        }

    }
}
