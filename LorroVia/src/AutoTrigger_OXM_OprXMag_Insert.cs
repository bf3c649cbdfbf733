/*
 * Builds a DBStoredObject whose text is an INSTEAD OF INSERT trigger for OXM_OprXMag, writing
 * OXM_ID, OXM_OPRID and OXM_MAGID. For ordinary connections the script checks these in order:
 * OXM_ID duplicated against existing rows, NULL OXM_OPRID, NULL OXM_MAGID, an OXM_OPRID missing
 * from OPR_Operatorzy, an OXM_MAGID missing from MAG_Magazyny, and then the head-office rule. The
 * first failure raises a severity 16 error. Connections whose APP_NAME() is one of the three
 * listed names skip all of these. Every connection then runs the same numbered-copy cursor loop,
 * followed by a single spTZM_ZapiszZmiane call.
 */
using System;
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for OXM_OprXMag. Because it replaces the insert, rows
    /// reach the table only through the cursor loop at the end of the script; a check that returns
    /// early leaves the whole batch unwritten and rolls back the caller's transaction.
    /// </summary>
    public class AutoTrigger_OXM_OprXMag_Insert
    {

      /// <summary>
      /// Returns a new DBStoredObject on every call; name, type and script text are fixed, so the
      /// trigger name in _Name must match the CREATE TRIGGER line in the text.
      /// </summary>
      public static DBStoredObject CreateStoredObject()
      {
        // In the cursor loop, @ustalony_id is reset to NULL for each row. It takes the row's
        // OXM_ID when that is above zero, or a value from spPodajIDDlaTabeli when OXM_ID is NULL,
        // zero or negative. For example, rows with OXM_ID 0, NULL and 12 make two procedure calls
        // and keep 12. The duplicate-ID check joins INSERTED only to rows already in OXM_OprXMag.
        // A NULL OXM_ID therefore never matches, and two new rows both carrying 12 pass the check
        // together.
        DBStoredObject obj = new DBStoredObject();

        // This name has to stay identical to the name after CREATE TRIGGER below, since the two
        // are stored side by side.
        obj._Name = "AutoTrigger_OXM_OprXMag_Insert";
        // TR marks the object as a trigger. In the head-office rule the variables start as 1, 1,
        // 1, 0 and 1, so the rule fires only when the most recently active workstation for
        // HOST_NAME() reports @runCzyCentrala = 0 and the TAM_TabeleMetadane row for OXM_OprXMag
        // gives two-way sending 0, non-deletable 0 and sending 1. With no workstation row or no
        // metadata row, a preset 1 stays in place and the insert continues. A missing activity
        // date becomes getdate(), which is earlier than DATEADD(month, 11, GETDATE()), so that
        // term holds as well.
        obj._Typ = DBStoredObjectTypes.TR;
        // SELECT ... INTO #OXM_Dodane copies every INSERTED column plus NrWiersza_Dodane. The
        // INSERT then reads back just one numbered row per iteration, writing @ustalony_id in
        // place of the row's own OXM_ID. The INSERT column list and the SELECT list are matched by
        // position, so they must change together. ROW_NUMBER uses ORDER BY (SELECT NULL), so the
        // order in which generated IDs reach rows is not defined. An INSERT affecting no rows
        // passes every check, ends the loop on the first FETCH, and still calls
        // spTZM_ZapiszZmiane.
        obj._Text = "" + Environment.NewLine + 
        "CREATE TRIGGER AutoTrigger_OXM_OprXMag_Insert" + Environment.NewLine + 
        "ON OXM_OprXMag" + Environment.NewLine + 
        "INSTEAD OF INSERT" + Environment.NewLine + 
        "AS" + Environment.NewLine + 
        "BEGIN" + Environment.NewLine + 
        "SET NOCOUNT ON" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @Komunikat varchar(250)" + Environment.NewLine + 
        "SET @Komunikat = ''" + Environment.NewLine + 
        "DECLARE @NazwaTabeliMianownik varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliMianownik = 'OXM_OprXMag'" + Environment.NewLine + 
        "DECLARE @NazwaTabeliDopelniacz varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliDopelniacz = 'OXM_OprXMag'" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime" + Environment.NewLine + 
        "set @runCzyCentrala = 1" + Environment.NewLine + 
        "set @runCzyWysylkaDwukierunkowa  = 1" + Environment.NewLine + 
        "set @runCzyBylaZmianaIstotnychPol  = 1" + Environment.NewLine + 
        "set @runCzyTabelaNieusuwalna  = 0" + Environment.NewLine + 
        "set @runCzyWysylacDane  = 1" + Environment.NewLine + 
        "DECLARE @AppName NVARCHAR(50) " + Environment.NewLine + 
        "SET @AppName = APP_NAME() " + Environment.NewLine + 
        "IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') " + Environment.NewLine + 
        "BEGIN " + Environment.NewLine + 
        "    SET @AppName = @AppName " + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OXM_ID FROM INSERTED i, OXM_OprXMag x WHERE i.OXM_ID = x.OXM_ID)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OXM_ID FROM INSERTED i WHERE i.OXM_OPRID IS NULL)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OXM_ID FROM INSERTED i WHERE i.OXM_MAGID IS NULL)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS(SELECT i.OXM_OPRID FROM INSERTED i " + Environment.NewLine + 
        "        WHERE OXM_OPRID IS NOT NULL AND OXM_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS(SELECT i.OXM_MAGID FROM INSERTED i " + Environment.NewLine + 
        "        WHERE OXM_MAGID IS NOT NULL AND OXM_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    SELECT TOP 1 " + Environment.NewLine + 
        "        @runCzyCentrala = VSSP_CzyCentrala, " + Environment.NewLine + 
        "        @runOPRID = STA_OPRIDOstatnioZalogowany, " + Environment.NewLine + 
        "        @runSTAID = STA_ID, " + Environment.NewLine + 
        "        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) " + Environment.NewLine + 
        "    FROM dbo.STA_Stanowiska with (NOLOCK) " + Environment.NewLine + 
        "        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID " + Environment.NewLine + 
        "    WHERE STA_NazwaKomputera = HOST_NAME() " + Environment.NewLine + 
        "    ORDER BY STA_DataOstatniejAktywnosci desc " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    SELECT TOP 1 " + Environment.NewLine + 
        "        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa " + Environment.NewLine + 
        "        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna " + Environment.NewLine + 
        "        ,@runCzyWysylacDane  = TAM_CzyWysylacDane" + Environment.NewLine + 
        "    FROM dbo.TAM_TabeleMetadane " + Environment.NewLine + 
        "    WHERE TAM_TabelaNazwa = 'OXM_OprXMag' " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())" + Environment.NewLine + 
        "    BEGIN " + Environment.NewLine + 
        "        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END " + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT " + Environment.NewLine + 
        "SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXM_Dodane FROM INSERTED " + Environment.NewLine + 
        "DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXM_ID FROM #OXM_Dodane " + Environment.NewLine + 
        "OPEN Dodane" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "WHILE 1=1" + Environment.NewLine + 
        "BEGIN" + Environment.NewLine + 
        "    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id" + Environment.NewLine + 
        "    IF @@FETCH_STATUS <> 0" + Environment.NewLine + 
        "        BREAK" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    SET @ustalony_id = NULL" + Environment.NewLine + 
        "    IF ISNULL(@id,0) <= 0" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        EXEC spPodajIDDlaTabeli 'OXM_OprXMag', @ustalony_id OUTPUT " + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "    ELSE" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @ustalony_id = @id" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    INSERT INTO OXM_OprXMag with (ROWLOCK) (" + Environment.NewLine + 
        "       OXM_ID, " + Environment.NewLine + 
        "       OXM_OPRID, " + Environment.NewLine + 
        "       OXM_MAGID ) " + Environment.NewLine + 
        "    SELECT" + Environment.NewLine + 
        "       @ustalony_id, " + Environment.NewLine + 
        "       OXM_OPRID, " + Environment.NewLine + 
        "       OXM_MAGID " + Environment.NewLine + 
        "    FROM #OXM_Dodane " + Environment.NewLine + 
        "    WHERE NrWiersza_Dodane = @nr_wiersza" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        DECLARE @strObiekt NVARCHAR(100)" + Environment.NewLine + 
        "        set @strObiekt = ''" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "CLOSE Dodane" + Environment.NewLine + 
        "DEALLOCATE Dodane" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "exec dbo.spTZM_ZapiszZmiane 'OXM_OprXMag'" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END" + Environment.NewLine + 
        "";

        // The caller receives the object with the script unexecuted; creating the trigger happens
        // elsewhere.
        return obj;

      }

    }
}
