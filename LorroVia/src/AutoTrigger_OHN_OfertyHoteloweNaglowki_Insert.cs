/*
 * Produces a DBStoredObject holding the name, trigger type and full text of an INSTEAD OF INSERT
 * trigger for OHN_OfertyHoteloweNaglowki, and only assembles strings without running anything. In
 * the script, each validation looks at the whole INSERTED set at once. On the first failure it
 * raises a severity 16 error, rolls back the caller's transaction and returns. Rows that pass are
 * copied into the temp table #OHN_Dodane, numbered, and inserted one at a time by a cursor, so
 * each can get its own ID. After that, spTZM_ZapiszZmiane records the change for the table.
 */
using System;
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for OHN_OfertyHoteloweNaglowki. It checks required
    /// fields, name uniqueness and foreign keys, then inserts each row with a fixed ID.
    /// </summary>
    public class AutoTrigger_OHN_OfertyHoteloweNaglowki_Insert
    {

      /// <summary>
      /// The script text is split into three appends; each appended part starts with a newline so
      /// the column lists and FROM clause stay on separate lines.
      /// </summary>
      public static DBStoredObject CreateStoredObject()
      {
        // In the script's cursor loop, @ustalony_id is reset to NULL for each row. It is then set
        // from the row's own OHN_ID when that is above zero, or from spPodajIDDlaTabeli when
        // OHN_ID is NULL, zero or negative. For example, a batch with OHN_ID values 0, NULL and 57
        // calls the procedure twice and keeps 57. The duplicate-ID check compares only against
        // existing rows, so a NULL ID never matches and two new rows sharing ID 57 both pass it.
        // ROW_NUMBER uses ORDER BY (SELECT NULL), so the order in which generated IDs reach rows
        // is not defined.
        DBStoredObject obj = new DBStoredObject();

        // _Name has to match the trigger name after CREATE TRIGGER in the script text, because
        // both identify the same database object. SELECT ... INTO #OHN_Dodane copies every
        // INSERTED column with *, so the temp table follows the table's columns on its own. The
        // explicit INSERT column list and its SELECT list are the parts to update by hand when a
        // column is added.
        obj._Name = "AutoTrigger_OHN_OfertyHoteloweNaglowki_Insert";
        // TR marks the object as a trigger. In the head-office rule the variables start as 1, 1,
        // 1, 0 and 1, so the rule fires only when the workstation row for HOST_NAME() sets
        // @runCzyCentrala to 0 and a TAM_TabeleMetadane row sets two-way sending to 0,
        // non-deletable to 0 and sending to 1. With no matching workstation, @runCzyCentrala stays
        // 1 and the insert goes on. @runCzyBylaZmianaIstotnychPol is never reassigned after being
        // set to 1. A missing activity date becomes getdate(), which is below DATEADD(month, 11,
        // GETDATE()), so that term holds as well.
        obj._Typ = DBStoredObjectTypes.TR;
        // Outside the three service connections, checks run in this order: duplicate ID, NULL
        // name, empty name, duplicate name, then required stay type and validity dates, then
        // foreign keys, then the head-office rule. The first check that fails rejects the whole
        // batch. LEN ignores trailing spaces, so a name of only spaces counts as empty. The name
        // uniqueness check compares only against rows already in the table, so two rows with the
        // same new name in one batch both pass. ROPID is required and must exist. OPRID and ARTID
        // may be NULL and are checked only when set. WaznaOd and WaznaDo must be present, but
        // their order is not checked. Service connections skip every check, including the
        // head-office rule.
        obj._Text = "" + Environment.NewLine + 
        "CREATE TRIGGER AutoTrigger_OHN_OfertyHoteloweNaglowki_Insert" + Environment.NewLine + 
        "ON OHN_OfertyHoteloweNaglowki" + Environment.NewLine + 
        "INSTEAD OF INSERT" + Environment.NewLine + 
        "AS" + Environment.NewLine + 
        "BEGIN" + Environment.NewLine + 
        "SET NOCOUNT ON" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "DECLARE @Komunikat varchar(250)" + Environment.NewLine + 
        "SET @Komunikat = ''" + Environment.NewLine + 
        "DECLARE @NazwaTabeliMianownik varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliMianownik = 'OHN_OfertyHoteloweNaglowki'" + Environment.NewLine + 
        "DECLARE @NazwaTabeliDopelniacz varchar(50)" + Environment.NewLine + 
        "SET @NazwaTabeliDopelniacz = 'OHN_OfertyHoteloweNaglowki'" + Environment.NewLine + 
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
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i, OHN_OfertyHoteloweNaglowki x WHERE i.OHN_ID = x.OHN_ID)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_Nazwa IS NULL)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE LEN(i.OHN_Nazwa) < 1)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i, OHN_OfertyHoteloweNaglowki x WHERE i.OHN_Nazwa = x.OHN_Nazwa)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_ROPID IS NULL)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Przypisany rodzaj pobytu.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_WaznaOd IS NULL)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Oferta ważna od.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE i.OHN_WaznaDo IS NULL)" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Oferta ważna do.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS(SELECT i.OHN_ROPID FROM INSERTED i " + Environment.NewLine + 
        "        WHERE OHN_ROPID IS NOT NULL AND OHN_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS(SELECT i.OHN_OPRID FROM INSERTED i " + Environment.NewLine + 
        "        WHERE OHN_OPRID IS NOT NULL AND OHN_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'" + Environment.NewLine + 
        "        RAISERROR(@Komunikat, 16, 1)" + Environment.NewLine + 
        "        ROLLBACK TRAN" + Environment.NewLine + 
        "        RETURN" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    IF EXISTS(SELECT i.OHN_ARTID FROM INSERTED i " + Environment.NewLine + 
        "        WHERE OHN_ARTID IS NOT NULL AND OHN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'" + Environment.NewLine + 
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
        "    WHERE TAM_TabelaNazwa = 'OHN_OfertyHoteloweNaglowki' " + Environment.NewLine + 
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
        "SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OHN_Dodane FROM INSERTED " + Environment.NewLine + 
        "DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OHN_ID FROM #OHN_Dodane " + Environment.NewLine + 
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
        "        EXEC spPodajIDDlaTabeli 'OHN_OfertyHoteloweNaglowki', @ustalony_id OUTPUT " + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "    ELSE" + Environment.NewLine + 
        "    BEGIN" + Environment.NewLine + 
        "        SET @ustalony_id = @id" + Environment.NewLine + 
        "    END" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    INSERT INTO OHN_OfertyHoteloweNaglowki with (ROWLOCK) (" + Environment.NewLine + 
        "       OHN_ID, " + Environment.NewLine + 
        "       OHN_Nazwa, " + Environment.NewLine + 
        "       OHN_Opis, " + Environment.NewLine + 
        "       OHN_ROPID, " + Environment.NewLine + 
        "       OHN_CenaPobytu, " + Environment.NewLine + 
        "       OHN_CzyCenaLiczonaZaKazdaDobe, " + Environment.NewLine + 
        "       OHN_CzyCenaZaCalyPokoj, " + Environment.NewLine + 
        "       OHN_IloscDniPobytu, " + Environment.NewLine + 
        "       OHN_WaznaOd, " + Environment.NewLine + 
        "       OHN_WaznaDo, " + Environment.NewLine + 
        "       OHN_RezerwacjiWgDatyWaznosciOferty, " + Environment.NewLine + 
        "       OHN_OPRID, " + Environment.NewLine + 
        "       OHN_KwotaZaliczki, " + Environment.NewLine + 
        "       OHN_ProcentZaliczki, " + Environment.NewLine + 
        "       OHN_ARTID, ";
        // The column list continues here and must stay in the same order as the SELECT list that
        // follows, because values are matched by position.
        obj._Text += Environment.NewLine + 
        "       OHN_OpisRozszerzony, " + Environment.NewLine + 
        "       OHN_CzyDostepnyOnline, " + Environment.NewLine + 
        "       OHN_CzyZablokowany, " + Environment.NewLine + 
        "       OHN_CzyPn, " + Environment.NewLine + 
        "       OHN_CzyWt, " + Environment.NewLine + 
        "       OHN_CzySr, " + Environment.NewLine + 
        "       OHN_CzyCz, " + Environment.NewLine + 
        "       OHN_CzyPt, " + Environment.NewLine + 
        "       OHN_CzySo, " + Environment.NewLine + 
        "       OHN_CzyNd, " + Environment.NewLine + 
        "       OHN_CzySw, " + Environment.NewLine + 
        "       OHN_CzyDostepnyDlaAgenta ) " + Environment.NewLine + 
        "    SELECT" + Environment.NewLine + 
        "       @ustalony_id, " + Environment.NewLine + 
        "       OHN_Nazwa, " + Environment.NewLine + 
        "       OHN_Opis, " + Environment.NewLine + 
        "       OHN_ROPID, " + Environment.NewLine + 
        "       OHN_CenaPobytu, " + Environment.NewLine + 
        "       OHN_CzyCenaLiczonaZaKazdaDobe, " + Environment.NewLine + 
        "       OHN_CzyCenaZaCalyPokoj, " + Environment.NewLine + 
        "       OHN_IloscDniPobytu, " + Environment.NewLine + 
        "       OHN_WaznaOd, " + Environment.NewLine + 
        "       OHN_WaznaDo, " + Environment.NewLine + 
        "       OHN_RezerwacjiWgDatyWaznosciOferty, " + Environment.NewLine + 
        "       OHN_OPRID, " + Environment.NewLine + 
        "       OHN_KwotaZaliczki, " + Environment.NewLine + 
        "       OHN_ProcentZaliczki, " + Environment.NewLine + 
        "       OHN_ARTID, " + Environment.NewLine + 
        "       OHN_OpisRozszerzony, " + Environment.NewLine + 
        "       OHN_CzyDostepnyOnline, " + Environment.NewLine + 
        "       OHN_CzyZablokowany, " + Environment.NewLine + 
        "       OHN_CzyPn, " + Environment.NewLine + 
        "       OHN_CzyWt, " + Environment.NewLine + 
        "       OHN_CzySr, " + Environment.NewLine + 
        "       OHN_CzyCz, " + Environment.NewLine + 
        "       OHN_CzyPt, " + Environment.NewLine + 
        "       OHN_CzySo, " + Environment.NewLine + 
        "       OHN_CzyNd, " + Environment.NewLine + 
        "       OHN_CzySw, " + Environment.NewLine + 
        "       OHN_CzyDostepnyDlaAgenta ";
        // Each row is matched back by its number in a numbered copy of INSERTED, so it is
        // inserted once, under its own ID. After the loop, the table change is recorded once for
        // the whole statement.
        obj._Text += Environment.NewLine + 
        "    FROM #OHN_Dodane " + Environment.NewLine + 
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
        "exec dbo.spTZM_ZapiszZmiane 'OHN_OfertyHoteloweNaglowki'" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END" + Environment.NewLine + 
        "";

        // The returned object only carries the script. An INSERT affecting no rows still fires the
        // trigger: every check passes, the first FETCH ends the loop, and spTZM_ZapiszZmiane is
        // still called. Service connections skip the checks but reach the same loop, so their rows
        // also get IDs from spPodajIDDlaTabeli when OHN_ID is not positive.
        return obj;

      }

    }
}
