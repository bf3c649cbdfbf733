/*
 * Produces a DBStoredObject of type TR whose text is an INSTEAD OF DELETE trigger on AXR_ArtXRoz.
 * For sessions other than the three service applications, the script looks up the workstation and
 * the table's metadata and may reject the delete as a branch change. Otherwise it deletes the rows
 * listed in DELETED and calls spTZM_ZapiszZmiane once. A rejection raises an error and rolls back
 * the transaction.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_AXR_ArtXRoz_Delete
    {
        /// <summary>
        /// Builds the INSTEAD OF DELETE trigger for AXR_ArtXRoz. Rows are removed only by the
        /// DELETE near the end, after the head-office check has passed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
             // Only the name, the type and the script text are set on the result.
             DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_AXR_ArtXRoz_Delete";
            result._Typ = DBStoredObjectTypes.TR;

            // Each Append is paired with AppendLine, so adjacent fragments such as "ON
            // AXR_ArtXRoz" and "INSTEAD OF DELETE" stay on separate lines and do not merge into
            // one token.
            var sb = new StringBuilder();
            sb.AppendLine();
            sb.Append("CREATE TRIGGER AutoTrigger_AXR_ArtXRoz_Delete");
            sb.AppendLine();
            sb.Append("ON AXR_ArtXRoz");
            sb.AppendLine();
            sb.Append("INSTEAD OF DELETE");
            sb.AppendLine();
            sb.Append("AS");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
            // Hides the row count of the inner DELETE, so the caller does not see an extra count
            // message.
            sb.Append("SET NOCOUNT ON");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("DECLARE @Komunikat varchar(250)");
            sb.AppendLine();
            sb.Append("SET @Komunikat = ''");
            sb.AppendLine();
            sb.Append("DECLARE @NazwaTabeliMianownik varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliMianownik = 'AXR_ArtXRoz'");
            sb.AppendLine();
            sb.Append("DECLARE @NazwaTabeliDopelniacz varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliDopelniacz = 'AXR_ArtXRoz'");
            sb.AppendLine();
            sb.AppendLine();
            // @runDataAktywnosci has no default. When no workstation matches, it stays null, and
            // the date test in the head-office condition is unknown, so the delete is not blocked.
            sb.Append("DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime ");
            sb.AppendLine();
            sb.Append("set @runCzyCentrala = 1");
            sb.AppendLine();
            sb.Append("set @runCzyWysylkaDwukierunkowa  = 1");
            sb.AppendLine();
            // Set to 1 because a delete always counts as a significant change. Only the other
            // flags decide the head-office check.
            sb.Append("set @runCzyBylaZmianaIstotnychPol  = 1");
            sb.AppendLine();
            // With no metadata row, the table counts as deletable and two-way, so a branch is not
            // blocked.
            sb.Append("set @runCzyTabelaNieusuwalna  = 0");
            sb.AppendLine();
            sb.Append("set @runCzyWysylacDane  = 1");
            sb.AppendLine();
            sb.Append("DECLARE @AppName NVARCHAR(50) ");
            sb.AppendLine();
            sb.Append("SET @AppName = APP_NAME() ");
            sb.AppendLine();
            // The service applications skip the workstation lookup and the head-office check, and
            // go straight to the delete.
            sb.Append("IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') ");
            sb.AppendLine();
            sb.Append("BEGIN ");
            sb.AppendLine();
            sb.Append("    SET @AppName = @AppName ");
            sb.AppendLine();
            // If no workstation matches HOST_NAME(), @runCzyCentrala stays 1 and the delete is
            // allowed. A missing workstation record therefore acts like head office.
            sb.Append("    SELECT TOP 1 ");
            sb.AppendLine();
            sb.Append("        @runCzyCentrala = VSSP_CzyCentrala, ");
            sb.AppendLine();
            sb.Append("        @runOPRID = STA_OPRIDOstatnioZalogowany, ");
            sb.AppendLine();
            sb.Append("        @runSTAID = STA_ID, ");
            sb.AppendLine();
            sb.Append("        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) ");
            sb.AppendLine();
            sb.Append("    FROM dbo.STA_Stanowiska with (NOLOCK) ");
            sb.AppendLine();
            sb.Append("       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID ");
            sb.AppendLine();
            sb.Append("    WHERE STA_NazwaKomputera = HOST_NAME() ");
            sb.AppendLine();
            sb.Append("    ORDER BY STA_DataOstatniejAktywnosci desc ");
            sb.AppendLine();
            sb.AppendLine();
            // Reads this table's sync flags. Unlike the workstation query, this lookup carries no
            // NOLOCK hint.
            sb.Append("    SELECT TOP 1 ");
            sb.AppendLine();
            sb.Append("        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa ");
            sb.AppendLine();
            sb.Append("        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna ");
            sb.AppendLine();
            sb.Append("        ,@runCzyWysylacDane  = TAM_CzyWysylacDane");
            sb.AppendLine();
            sb.Append("    FROM dbo.TAM_TabeleMetadane ");
            sb.AppendLine();
            sb.Append("    WHERE TAM_TabelaNazwa = 'AXR_ArtXRoz' ");
            sb.AppendLine();
            sb.AppendLine();
            // @runCzyBylaZmianaIstotnychPol is never changed in this trigger, so for a delete this
            // condition depends only on the branch flag, the metadata flags and the activity date.
            sb.Append("    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())");
            sb.AppendLine();
            sb.Append("    BEGIN ");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'");
            sb.AppendLine();
            sb.Append("        RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            // The rollback undoes the whole transaction, and RETURN stops the script before the
            // DELETE, so no rows are removed.
            sb.Append("        ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("        RETURN");
            sb.AppendLine();
            sb.Append("    END ");
            sb.AppendLine();
            sb.AppendLine();
            // Closes the non-service block. The DELETE and the procedure call below run for every
            // caller.
            sb.Append("END ");
            sb.AppendLine();
            // This delete runs from inside the INSTEAD OF trigger, so it acts on the table
            // directly rather than firing this trigger again.
            sb.Append("DELETE FROM AXR_ArtXRoz WHERE AXR_ID IN (SELECT d.AXR_ID FROM DELETED d)");
            sb.AppendLine();
            sb.AppendLine();
            // SQL Server fires a trigger once per statement even when no rows match, so this call
            // also runs for a DELETE that removes nothing.
            sb.Append("exec dbo.spTZM_ZapiszZmiane 'AXR_ArtXRoz'");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();

            // The returned string begins with a blank line, followed by the CREATE TRIGGER
            // statement.
            result._Text = sb.ToString();
            return result;
        }

    }
}
