/*
 * Produces a DBStoredObject of type TR whose text is an INSTEAD OF UPDATE trigger on AXC_ArtXStp.
 * For sessions other than the three service applications, the script first rejects a key change, a
 * null AXC_ARTID or AXC_STPID, and links to missing articles or production stations. It then loads
 * the workstation's head-office flag and the table's metadata flags. A cursor over INSERTED
 * compares each row with its stored version, may reject a branch change, and writes the row with
 * an UPDATE. Any rejection raises an error and rolls back the transaction, and spTZM_ZapiszZmiane
 * is called once at the end.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_AXC_ArtXStp_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for AXC_ArtXStp. Changes reach the table only
        /// through the per-row UPDATE in the cursor loop.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
             // The object carries only a name, a type and the script text; this method sets
             // nothing else on it.
             DBStoredObject result = new DBStoredObject();
            // Kept equal to the name in the CREATE TRIGGER line below, so the stored object and
            // the trigger it creates share one name.
            result._Name = "AutoTrigger_AXC_ArtXStp_Update";
            result._Typ = DBStoredObjectTypes.TR;

            // Every Append is followed by AppendLine, so each SQL fragment ends its own line.
            // Without the breaks, "ON AXC_ArtXStp" and "INSTEAD OF UPDATE" would join into "ON
            // AXC_ArtXStpINSTEAD OF UPDATE" and the script would not parse.
            var sb = new StringBuilder();
            // Only whitespace comes before CREATE TRIGGER, so it is still the first statement of
            // the batch.
            sb.AppendLine();
            sb.Append("CREATE TRIGGER AutoTrigger_AXC_ArtXStp_Update");
            sb.AppendLine();
            sb.Append("ON AXC_ArtXStp");
            sb.AppendLine();
            sb.Append("INSTEAD OF UPDATE");
            sb.AppendLine();
            sb.Append("AS");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
            // Suppresses the row-count messages from each per-row UPDATE in the cursor loop, so
            // the caller does not receive one count per row.
            sb.Append("SET NOCOUNT ON");
            sb.AppendLine();
            sb.AppendLine();
            // Holds the error text built by concatenation with the table name. varchar(250) caps
            // its length.
            sb.Append("DECLARE @Komunikat varchar(250)");
            sb.AppendLine();
            sb.Append("SET @Komunikat = ''");
            sb.AppendLine();
            // Both name variables hold the same value here. The messages use one or the other
            // depending on the sentence form.
            sb.Append("DECLARE @NazwaTabeliMianownik varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliMianownik = 'AXC_ArtXStp'");
            sb.AppendLine();
            sb.Append("DECLARE @NazwaTabeliDopelniacz varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliDopelniacz = 'AXC_ArtXStp'");
            sb.AppendLine();
            sb.AppendLine();
            // @runDataAktywnosci gets no default. If the workstation lookup finds no row, it stays
            // null, the "<" test in the head-office condition is unknown, and that condition is
            // false.
            sb.Append("DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  ");
            sb.AppendLine();
            // These defaults hold whenever a lookup finds no row: head office, two-way sending,
            // deletable table and data to be sent.
            sb.Append("set @runCzyCentrala = 1");
            sb.AppendLine();
            sb.Append("set @runCzyWysylkaDwukierunkowa  = 1");
            sb.AppendLine();
            // Starts at 0, unlike the insert and delete triggers. It is set to 1 only when a row's
            // stored values differ from the new ones, so branch updates that change nothing are
            // allowed.
            sb.Append("set @runCzyBylaZmianaIstotnychPol  = 0");
            sb.AppendLine();
            sb.Append("set @runCzyTabelaNieusuwalna  = 0");
            sb.AppendLine();
            sb.Append("set @runCzyWysylacDane  = 1");
            sb.AppendLine();
            // APP_NAME() is the application name the client set for its connection. The script
            // tests it twice, here and again inside the cursor loop.
            sb.Append("DECLARE @AppName NVARCHAR(50) ");
            sb.AppendLine();
            sb.Append("SET @AppName = APP_NAME() ");
            sb.AppendLine();
            // All checks and lookups up to the matching END run only for sessions that are not one
            // of the three service applications.
            sb.Append("IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') ");
            sb.AppendLine();
            sb.Append("BEGIN ");
            sb.AppendLine();
            sb.Append("    SET @AppName = @AppName ");
            sb.AppendLine();
            // UPDATE(AXC_ID) is true whenever the column appears in the SET list, even if the
            // value does not change. Callers must leave AXC_ID out of their UPDATE statements.
            sb.Append("    IF UPDATE (AXC_ID)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' ");
            sb.AppendLine();
            sb.Append("        RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("        ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("        RETURN");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            // INSERTED holds the whole new row, so this null check applies even when AXC_ARTID is
            // not in the SET list. One null row rejects the entire statement.
            sb.Append("    IF EXISTS (SELECT i.AXC_ID FROM INSERTED i WHERE i.AXC_ARTID IS NULL)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'");
            sb.AppendLine();
            sb.Append("        RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("        ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("        RETURN");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            // Same rule for AXC_STPID. It runs after the AXC_ARTID check, so a statement with both
            // nulls reports only the first.
            sb.Append("    IF EXISTS (SELECT i.AXC_ID FROM INSERTED i WHERE i.AXC_STPID IS NULL)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'");
            sb.AppendLine();
            sb.Append("        RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("        ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("        RETURN");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            // Reference checks run only when the column is in the SET list. Existing dangling
            // values in columns not being updated are not re-checked.
            sb.Append("    IF UPDATE (AXC_ARTID)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            // NOT IN against ART_ID flags any new article ID with no matching row. The IS NOT NULL
            // guard is redundant after the null check but harmless.
            sb.Append("        IF EXISTS(SELECT i.AXC_ARTID FROM INSERTED i ");
            sb.AppendLine();
            sb.Append("            WHERE AXC_ARTID IS NOT NULL AND AXC_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))");
            sb.AppendLine();
            sb.Append("        BEGIN");
            sb.AppendLine();
            sb.Append("            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'");
            sb.AppendLine();
            sb.Append("            RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("            ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("            RETURN");
            sb.AppendLine();
            sb.Append("        END");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            // The production-station reference is checked the same way, against
            // STP_StanowiskaProdukcji.
            sb.Append("    IF UPDATE (AXC_STPID)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        IF EXISTS(SELECT i.AXC_STPID FROM INSERTED i ");
            sb.AppendLine();
            sb.Append("            WHERE AXC_STPID IS NOT NULL AND AXC_STPID NOT IN (SELECT STP_ID FROM STP_StanowiskaProdukcji))");
            sb.AppendLine();
            sb.Append("        BEGIN");
            sb.AppendLine();
            sb.Append("            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STP_StanowiskaProdukcji.'");
            sb.AppendLine();
            sb.Append("            RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("            ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("            RETURN");
            sb.AppendLine();
            sb.Append("        END");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            // Several workstations may share one HOST_NAME(). ORDER BY ... desc with TOP 1 takes
            // the most recently active one. SQL Server sorts nulls lowest, so a station with no
            // activity date is picked only when no dated one matches.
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
            // NOEXPAND makes the query read the view's own index instead of expanding its
            // definition into base tables.
            sb.Append("        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID ");
            sb.AppendLine();
            sb.Append("    WHERE STA_NazwaKomputera = HOST_NAME() ");
            sb.AppendLine();
            sb.Append("    ORDER BY STA_DataOstatniejAktywnosci desc ");
            sb.AppendLine();
            sb.AppendLine();
            // Reads this table's sync flags. If no metadata row exists, the defaults stay and the
            // head-office check cannot fire, because two-way sending remains 1.
            sb.Append("    SELECT TOP 1 ");
            sb.AppendLine();
            sb.Append("        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa ");
            sb.AppendLine();
            sb.Append("        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna ");
            sb.AppendLine();
            sb.Append("        ,@runCzyWysylacDane  = TAM_CzyWysylacDane");
            sb.AppendLine();
            // Unlike the other triggers, this one reads metadata WITH (NOLOCK).
            sb.Append("    FROM dbo.TAM_TabeleMetadane with (NOLOCK)");
            sb.AppendLine();
            sb.Append("    WHERE TAM_TabelaNazwa = 'AXC_ArtXStp' ");
            sb.AppendLine();
            sb.AppendLine();
            // Closes the non-service block. Everything below runs for every caller.
            sb.Append("END ");
            sb.AppendLine();
            sb.AppendLine();
            // The new values fetched from INSERTED for the current row.
            sb.Append("DECLARE ");
            sb.AppendLine();
            sb.Append("    @AXC_ID int, ");
            sb.AppendLine();
            sb.Append("    @AXC_ARTID int, ");
            sb.AppendLine();
            sb.Append("    @AXC_STPID int ");
            sb.AppendLine();
            sb.AppendLine();
            // The stored values read before the current row is overwritten. They are used only for
            // the comparison.
            sb.Append("DECLARE ");
            sb.AppendLine();
            sb.Append("    @AXC_ID_old int, ");
            sb.AppendLine();
            sb.Append("    @AXC_ARTID_old int, ");
            sb.AppendLine();
            sb.Append("    @AXC_STPID_old int ");
            sb.AppendLine();
            sb.AppendLine();
            // One pass per updated row. No ORDER BY is given, so rows are processed in no defined
            // order.
            sb.Append("DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT ");
            sb.AppendLine();
            sb.Append("    AXC_ID, ");
            sb.AppendLine();
            sb.Append("    AXC_ARTID, ");
            sb.AppendLine();
            sb.Append("    AXC_STPID FROM INSERTED ");
            sb.AppendLine();
            sb.Append("OPEN Zmienione");
            sb.AppendLine();
            sb.AppendLine();
            // The loop ends only through BREAK, when FETCH returns a status other than 0 after the
            // last row.
            sb.Append("WHILE 1=1");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
            sb.Append("    FETCH NEXT FROM Zmienione INTO ");
            sb.AppendLine();
            sb.Append("       @AXC_ID, ");
            sb.AppendLine();
            sb.Append("       @AXC_ARTID, ");
            sb.AppendLine();
            sb.Append("       @AXC_STPID ");
            sb.AppendLine();
            sb.Append("    IF @@FETCH_STATUS <> 0");
            sb.AppendLine();
            sb.Append("        BREAK");
            sb.AppendLine();
            sb.AppendLine();
            // The service applications bypass the comparison and the head-office check, but still
            // go through the UPDATE below.
            sb.Append("    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.AppendLine();
            // Reads the stored row before it is overwritten. If the row is missing, the old
            // variables keep their values from the previous pass, and on the first pass they are
            // null.
            sb.Append("        SELECT");
            sb.AppendLine();
            sb.Append("            @AXC_ID_old = AXC_ID , ");
            sb.AppendLine();
            sb.Append("            @AXC_ARTID_old = AXC_ARTID , ");
            sb.AppendLine();
            sb.Append("            @AXC_STPID_old = AXC_STPID  ");
            sb.AppendLine();
            sb.Append("        FROM AXC_ArtXStp");
            sb.AppendLine();
            sb.Append("        WHERE AXC_ID = @AXC_ID");
            sb.AppendLine();
            sb.AppendLine();
            // With <> a null on either side is not true, so a change to or from null is not
            // counted as a significant change.
            sb.Append("        if (");
            sb.AppendLine();
            sb.Append("            @AXC_ID <> @AXC_ID_old or ");
            sb.AppendLine();
            sb.Append("            @AXC_ARTID <> @AXC_ARTID_old or ");
            sb.AppendLine();
            sb.Append("            @AXC_STPID <> @AXC_STPID_old ");
            sb.AppendLine();
            sb.Append("        )");
            sb.AppendLine();
            sb.Append("        BEGIN ");
            sb.AppendLine();
            // Once set to 1, the flag is never reset for later rows in the same statement. Every
            // row after the first changed one is then checked as changed.
            sb.Append("            set @runCzyBylaZmianaIstotnychPol = 1 ");
            sb.AppendLine();
            sb.Append("        END ");
            sb.AppendLine();
            sb.AppendLine();
            // Example: a branch workstation (CzyCentrala 0) on a one-way table (0), deletable (0),
            // sending data (1), with a changed row and last activity last week, is rejected. The
            // same change with an activity date 12 months ahead passes.
            sb.Append("        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())");
            sb.AppendLine();
            sb.Append("        BEGIN ");
            sb.AppendLine();
            sb.Append("            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'");
            sb.AppendLine();
            sb.Append("            RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            // The rollback also undoes rows already written by earlier passes of this loop,
            // because they belong to the same transaction.
            sb.Append("            ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("            RETURN");
            sb.AppendLine();
            sb.Append("        END ");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            // Writes every column from the INSERTED values, keyed by the unchanged AXC_ID. This
            // works only because the key change was rejected above.
            sb.Append("    UPDATE AXC_ArtXStp with (ROWLOCK) SET ");
            sb.AppendLine();
            // Sets AXC_ID to the value it already has, since key changes were rejected for
            // non-service callers.
            sb.Append("       AXC_ID = @AXC_ID, ");
            sb.AppendLine();
            sb.Append("       AXC_ARTID = @AXC_ARTID, ");
            sb.AppendLine();
            sb.Append("       AXC_STPID = @AXC_STPID ");
            sb.AppendLine();
            // For a one-row UPDATE of AXC_ID 5, DELETED has one row and the filter is AXC_ID = 5.
            // For a three-row UPDATE, the COUNT is 3 and the filter uses the current cursor row's
            // @AXC_ID.
            sb.Append("    WHERE AXC_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AXC_ID FROM DELETED) ELSE @AXC_ID END");
            sb.AppendLine();
            sb.AppendLine();
            // Ends the cursor loop started by WHILE 1=1.
            sb.Append("END");
            sb.AppendLine();
            sb.AppendLine();
            // The cursor is LOCAL and would be freed when the trigger ends. Closing and
            // deallocating it here releases it before the final procedure call.
            sb.Append("CLOSE Zmienione");
            sb.AppendLine();
            sb.Append("DEALLOCATE Zmienione");
            sb.AppendLine();
            sb.AppendLine();
            // Runs once per statement, after the loop, for the whole AXC_ArtXStp table.
            sb.Append("exec dbo.spTZM_ZapiszZmiane 'AXC_ArtXStp'");
            sb.AppendLine();
            sb.AppendLine();
            // Closes the BEGIN opened right after AS.
            sb.Append("END");
            sb.AppendLine();

            // The caller gets the full script as a single string, starting with a blank line.
            result._Text = sb.ToString();
            return result;
        }

    }
}
