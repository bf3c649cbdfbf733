/*
 * Builds the stored-object description of an INSTEAD OF INSERT trigger on CEL_CennikiLinijki,
 * whose T-SQL replaces each insert with a checked, row-by-row copy. Sessions other than three
 * named applications are checked first. Their insert is rejected if an ID already exists, if
 * CEL_CENID, CEL_ARTID, CEL_Zawartosc or CEL_Cena is NULL, or if a foreign key points to a missing
 * row. It is also refused when the station's VSSP_CzyCentrala flag and the TAM_TabeleMetadane
 * flags together demand it. After that, every session copies INSERTED into a numbered temp table
 * and gives each row either its own positive ID or one from spPodajIDDlaTabeli. Each row is then
 * inserted, and spTZM_ZapiszZmiane is called once for the table.
 */
using System.Linq;
using System.Text;
using TortaDor;

namespace LorroVia
{
    // Trigger tworzony automatycznie
    public class AutoTrigger_CEL_CennikiLinijki_Insert
    {
        /// <summary>
        /// Returns a new DBStoredObject with _Name and _Typ set and _Text holding the whole CREATE
        /// TRIGGER script; the method only builds text and runs no SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
             DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_CEL_CennikiLinijki_Insert";
            result._Typ = DBStoredObjectTypes.TR;

            // The script starts with an empty line, and every SQL fragment is followed by
            // AppendLine, so the trigger text keeps one clause per line.
            var sb = new StringBuilder();
            sb.AppendLine();
            sb.Append("CREATE TRIGGER AutoTrigger_CEL_CennikiLinijki_Insert");
            sb.AppendLine();
            sb.Append("ON CEL_CennikiLinijki");
            sb.AppendLine();
            sb.Append("INSTEAD OF INSERT");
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
            // Both name variables hold the table name and are used only to build error messages.
            sb.Append("DECLARE @NazwaTabeliMianownik varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliMianownik = 'CEL_CennikiLinijki'");
            sb.AppendLine();
            sb.Append("DECLARE @NazwaTabeliDopelniacz varchar(50)");
            sb.AppendLine();
            sb.Append("SET @NazwaTabeliDopelniacz = 'CEL_CennikiLinijki'");
            sb.AppendLine();
            sb.AppendLine();
            // @runDataAktywnosci starts as NULL and is set only when a station row is found; if
            // none is found, the date comparison in the refusal test below is not true.
            sb.Append("DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime");
            sb.AppendLine();
            // These presets keep the refusal test off when the lookups below find nothing, because
            // @runCzyCentrala = 1 and @runCzyWysylkaDwukierunkowa = 1 each fail their = 0 test;
            // @runCzyBylaZmianaIstotnychPol is never reassigned, so it is always 1 in this
            // trigger.
            sb.Append("set @runCzyCentrala = 1");
            sb.AppendLine();
            sb.Append("set @runCzyWysylkaDwukierunkowa  = 1");
            sb.AppendLine();
            sb.Append("set @runCzyBylaZmianaIstotnychPol  = 1");
            sb.AppendLine();
            sb.Append("set @runCzyTabelaNieusuwalna  = 0");
            sb.AppendLine();
            sb.Append("set @runCzyWysylacDane  = 1");
            sb.AppendLine();
            sb.Append("DECLARE @AppName NVARCHAR(50) ");
            sb.AppendLine();
            sb.Append("SET @AppName = APP_NAME() ");
            sb.AppendLine();
            // Sessions whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip
            // every check in this block. Rows they insert go straight to the copy loop, even with
            // null or dangling keys.
            sb.Append("IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') ");
            sb.AppendLine();
            sb.Append("BEGIN ");
            sb.AppendLine();
            sb.Append("    SET @AppName = @AppName ");
            sb.AppendLine();
            // Rejects the whole statement if any inserted CEL_ID equals an ID that is already
            // stored; a NULL CEL_ID never joins, so a row that relies on a generated ID passes
            // this check.
            sb.Append("    IF EXISTS (SELECT i.CEL_ID FROM INSERTED i, CEL_CennikiLinijki x WHERE i.CEL_ID = x.CEL_ID)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'");
            sb.AppendLine();
            // The checks run in the order written and stop at the first match: RAISERROR at
            // severity 16 reports the message, ROLLBACK TRAN undoes the caller's transaction
            // including this insert, and RETURN ends the trigger before the copy loop.
            sb.Append("        RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("        ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("        RETURN");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            // Only these four columns are tested for NULL; CEL_CTLID and CEL_KPWID may stay NULL
            // and are tested only for existence below.
            sb.Append("    IF EXISTS (SELECT i.CEL_ID FROM INSERTED i WHERE i.CEL_CENID IS NULL)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cennik.'");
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
            sb.Append("    IF EXISTS (SELECT i.CEL_ID FROM INSERTED i WHERE i.CEL_ARTID IS NULL)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'");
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
            sb.Append("    IF EXISTS (SELECT i.CEL_ID FROM INSERTED i WHERE i.CEL_Zawartosc IS NULL)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zawartość.'");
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
            sb.Append("    IF EXISTS (SELECT i.CEL_ID FROM INSERTED i WHERE i.CEL_Cena IS NULL)");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cena sprzedaży.'");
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
            // Each foreign-key check skips NULL keys, so it tests only the values that were
            // supplied; for example, a CEL_CENID of 12 with no CEN_ID 12 in CEN_Cenniki rejects
            // the insert.
            sb.Append("    IF EXISTS(SELECT i.CEL_CENID FROM INSERTED i ");
            sb.AppendLine();
            sb.Append("        WHERE CEL_CENID IS NOT NULL AND CEL_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'");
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
            sb.Append("    IF EXISTS(SELECT i.CEL_ARTID FROM INSERTED i ");
            sb.AppendLine();
            sb.Append("        WHERE CEL_ARTID IS NOT NULL AND CEL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'");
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
            sb.Append("    IF EXISTS(SELECT i.CEL_CTLID FROM INSERTED i ");
            sb.AppendLine();
            sb.Append("        WHERE CEL_CTLID IS NOT NULL AND CEL_CTLID NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'");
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
            sb.Append("    IF EXISTS(SELECT i.CEL_KPWID FROM INSERTED i ");
            sb.AppendLine();
            sb.Append("        WHERE CEL_KPWID IS NOT NULL AND CEL_KPWID NOT IN (SELECT KPW_ID FROM KPW_KontrahenciPrzedzialyWiekowe))");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KPW_KontrahenciPrzedzialyWiekowe.'");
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
            sb.AppendLine();
            // Picks the most recently active STA_Stanowiska row whose computer name equals
            // HOST_NAME(), joined to its VSSP_WidokStanowiskSprzedazy row; if none matches, the
            // SELECT assigns nothing and the preset values stay. NOLOCK lets this read see
            // uncommitted data, and NOEXPAND makes the query use the view's own index instead of
            // expanding the view.
            sb.Append("    SELECT TOP 1 ");
            sb.AppendLine();
            sb.Append("        @runCzyCentrala = VSSP_CzyCentrala, ");
            sb.AppendLine();
            sb.Append("        @runOPRID = STA_OPRIDOstatnioZalogowany, ");
            sb.AppendLine();
            sb.Append("        @runSTAID = STA_ID, ");
            sb.AppendLine();
            // A station with no recorded activity takes the current time.
            sb.Append("        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) ");
            sb.AppendLine();
            sb.Append("    FROM dbo.STA_Stanowiska with (NOLOCK) ");
            sb.AppendLine();
            sb.Append("        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID ");
            sb.AppendLine();
            // HOST_NAME() is the workstation name that the client reports for its connection, so
            // the station is found by the client computer.
            sb.Append("    WHERE STA_NazwaKomputera = HOST_NAME() ");
            sb.AppendLine();
            sb.Append("    ORDER BY STA_DataOstatniejAktywnosci desc ");
            sb.AppendLine();
            sb.AppendLine();
            // Reads the table's flags from TAM_TabeleMetadane; when there is no row for
            // CEL_CennikiLinijki, the defaults 1, 0 and 1 remain.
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
            sb.Append("    WHERE TAM_TabelaNazwa = 'CEL_CennikiLinijki' ");
            sb.AppendLine();
            sb.AppendLine();
            // Besides the date test, the refusal needs every flag to match. For example,
            // VSSP_CzyCentrala 0 with TAM flags 0, 0 and 1 rejects the insert. A station flagged
            // 1, or a TAM_CzyWysylkaDwukierunkowa of 1, lets it through.
            sb.Append("    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())");
            sb.AppendLine();
            sb.Append("    BEGIN ");
            sb.AppendLine();
            sb.Append("        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'");
            sb.AppendLine();
            sb.Append("        RAISERROR(@Komunikat, 16, 1)");
            sb.AppendLine();
            sb.Append("        ROLLBACK TRAN");
            sb.AppendLine();
            sb.Append("        RETURN");
            sb.AppendLine();
            sb.Append("    END ");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("END ");
            sb.AppendLine();
            sb.AppendLine();
            // The copy below runs for every session, including the three applications that skipped
            // the checks.
            sb.Append("DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT ");
            sb.AppendLine();
            // ROW_NUMBER over (SELECT NULL) gives each row an arbitrary but unique number, so rows
            // that share a CEL_ID are still copied separately; two rows that both have ID 0, for
            // example, become rows 1 and 2.
            sb.Append("SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #CEL_Dodane FROM INSERTED ");
            sb.AppendLine();
            // LOCAL keeps the cursor private to this trigger, and FAST_FORWARD makes it
            // forward-only and read-only, which is all the loop needs.
            sb.Append("DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, CEL_ID FROM #CEL_Dodane ");
            sb.AppendLine();
            sb.Append("OPEN Dodane");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("WHILE 1=1");
            sb.AppendLine();
            sb.Append("BEGIN");
            sb.AppendLine();
            // The loop exits as soon as FETCH reports anything other than success, which happens
            // after the last row or on a fetch error.
            sb.Append("    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id");
            sb.AppendLine();
            sb.Append("    IF @@FETCH_STATUS <> 0");
            sb.AppendLine();
            sb.Append("        BREAK");
            sb.AppendLine();
            sb.AppendLine();
            // Clearing the ID first stops the previous row's value from carrying over if the
            // procedure leaves its output unset.
            sb.Append("    SET @ustalony_id = NULL");
            sb.AppendLine();
            // NULL, zero and negative IDs get a new ID: for example, -1 or NULL leads to
            // spPodajIDDlaTabeli filling @ustalony_id, while 42 is kept as 42.
            sb.Append("    IF ISNULL(@id,0) <= 0");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        EXEC spPodajIDDlaTabeli 'CEL_CennikiLinijki', @ustalony_id OUTPUT ");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.Append("    ELSE");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        SET @ustalony_id = @id");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.AppendLine();
            // This insert targets the same table, but SQL Server does not call an INSTEAD OF
            // trigger again for a statement that its own body issues on that table, so the row is
            // stored directly.
            sb.Append("    INSERT INTO CEL_CennikiLinijki with (ROWLOCK) (");
            sb.AppendLine();
            sb.Append("       CEL_ID, ");
            sb.AppendLine();
            sb.Append("       CEL_CENID, ");
            sb.AppendLine();
            sb.Append("       CEL_ARTID, ");
            sb.AppendLine();
            sb.Append("       CEL_GodzinaOd, ");
            sb.AppendLine();
            sb.Append("       CEL_GodzinaDo, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyPn, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyWt, ");
            sb.AppendLine();
            sb.Append("       CEL_CzySr, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyCz, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyPt, ");
            sb.AppendLine();
            sb.Append("       CEL_CzySo, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyNd, ");
            sb.AppendLine();
            sb.Append("       CEL_Zawartosc, ");
            sb.AppendLine();
            sb.Append("       CEL_Cena, ");
            sb.AppendLine();
            sb.Append("       CEL_CenaNetto, ");
            sb.AppendLine();
            sb.Append("       CEL_CTLID, ");
            sb.AppendLine();
            sb.Append("       CEL_KPWID ) ");
            sb.AppendLine();
            // The column list above and this SELECT list must stay in the same order, seventeen
            // columns each; only CEL_ID is replaced, by @ustalony_id, and no other column of the
            // inserted row is copied.
            sb.Append("    SELECT");
            sb.AppendLine();
            sb.Append("       @ustalony_id, ");
            sb.AppendLine();
            sb.Append("       CEL_CENID, ");
            sb.AppendLine();
            sb.Append("       CEL_ARTID, ");
            sb.AppendLine();
            sb.Append("       CEL_GodzinaOd, ");
            sb.AppendLine();
            sb.Append("       CEL_GodzinaDo, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyPn, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyWt, ");
            sb.AppendLine();
            sb.Append("       CEL_CzySr, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyCz, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyPt, ");
            sb.AppendLine();
            sb.Append("       CEL_CzySo, ");
            sb.AppendLine();
            sb.Append("       CEL_CzyNd, ");
            sb.AppendLine();
            sb.Append("       CEL_Zawartosc, ");
            sb.AppendLine();
            sb.Append("       CEL_Cena, ");
            sb.AppendLine();
            sb.Append("       CEL_CenaNetto, ");
            sb.AppendLine();
            sb.Append("       CEL_CTLID, ");
            sb.AppendLine();
            sb.Append("       CEL_KPWID ");
            sb.AppendLine();
            sb.Append("    FROM #CEL_Dodane ");
            sb.AppendLine();
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            sb.Append("    WHERE NrWiersza_Dodane = @nr_wiersza");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')");
            sb.AppendLine();
            sb.Append("    BEGIN");
            sb.AppendLine();
            sb.Append("        DECLARE @strObiekt NVARCHAR(100)");
            sb.AppendLine();
            sb.Append("        set @strObiekt = ''");
            sb.AppendLine();
            sb.Append("    END");
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();
            sb.AppendLine();
            // Closing and deallocating the cursor after the loop releases it before the trigger
            // goes on.
            sb.Append("CLOSE Dodane");
            sb.AppendLine();
            sb.Append("DEALLOCATE Dodane");
            sb.AppendLine();
            sb.AppendLine();
            // spTZM_ZapiszZmiane runs once per statement, after all rows. It also runs when
            // INSERTED is empty, since every check and the loop then do nothing.
            sb.Append("exec dbo.spTZM_ZapiszZmiane 'CEL_CennikiLinijki'");
            sb.AppendLine();
            sb.AppendLine();
            sb.Append("END");
            sb.AppendLine();

            result._Text = sb.ToString();
            return result;
        }

    }
}
