/*
 * Builds, on each call, a DBStoredObject whose text defines an INSTEAD OF INSERT trigger, so the
 * table receives rows only through the trigger's own INSERT. Rows flow from INSERTED through
 * set-based checks and one station and metadata lookup into a numbered temporary copy. From there
 * a cursor settles each row's ID and inserts it singly. A failed check raises severity 16 and
 * rolls back the whole transaction, so no row of the statement is stored.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger for ZXL_ZsnXKonXLok. Sessions whose APP_NAME() is
    /// S4HSerwis, S4HSerwisApp or SQLRemoting skip every check and go straight to the row copy. Any
    /// other session is checked for a duplicate ZXL_ID, a NULL ZXL_ZSNID and dangling ZSN, KON and
    /// LOK links. It is then refused outside the head office unless the table's metadata allows
    /// two-way sending.
    /// </summary>
    public class AutoTrigger_ZXL_ZsnXKonXLok_Insert
    {

        /// <summary>
        /// Takes no input and runs nothing against a database; it only fills the name, type marker
        /// and trigger text of a new object. In the trigger, the change flag starts at 1 and
        /// nothing clears it, so for a branch station the refusal depends only on the station and
        /// metadata flags. With no matching STA_Stanowiska or TAM_TabeleMetadane row, the defaults
        /// of 1 for the head-office and two-way flags let the insert through.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The trigger text must stay one CREATE TRIGGER batch. Rows whose ZXL_ID is NULL or at
            // most zero get a new ID from spPodajIDDlaTabeli, one cursor pass per row. Positive
            // IDs are kept as given. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. spTZM_ZapiszZmiane runs once
            // after the loop, not once per row.
            DBStoredObject t = new DBStoredObject();
            // Repeated in the CREATE TRIGGER line of _Text; the two literals are independent, so a
            // rename must change both.
            t._Name = "AutoTrigger_ZXL_ZsnXKonXLok_Insert";
            t._Typ = DBStoredObjectTypes.TR;
            // The duplicate check only compares INSERTED with rows already stored. A NULL ZXL_ID
            // never matches, so rows left for spPodajIDDlaTabeli pass, and two rows of one INSERT
            // carrying the same positive ID are not compared with each other. ZXL_ZSNID must be
            // non-NULL, while ZXL_KONID and ZXL_LOKID may be NULL and are looked up only when set.
            // Example: rows with IDs NULL, 0 and 42, where neither 0 nor 42 is stored, pass; the
            // cursor gives the first two fresh IDs and keeps 42.
            t._Text =
"\r\n" +
"CREATE TRIGGER AutoTrigger_ZXL_ZsnXKonXLok_Insert\r\n" +
"ON ZXL_ZsnXKonXLok\r\n" +
"INSTEAD OF INSERT\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'ZXL_ZsnXKonXLok'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'ZXL_ZsnXKonXLok'\r\n" +
"\r\n" +
"DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime\r\n" +
"set @runCzyCentrala = 1\r\n" +
"set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
"set @runCzyBylaZmianaIstotnychPol  = 1\r\n" +
"set @runCzyTabelaNieusuwalna  = 0\r\n" +
"set @runCzyWysylacDane  = 1\r\n" +
"DECLARE @AppName NVARCHAR(50) \r\n" +
"SET @AppName = APP_NAME() \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    SET @AppName = @AppName \r\n" +
"    IF EXISTS (SELECT i.ZXL_ID FROM INSERTED i, ZXL_ZsnXKonXLok x WHERE i.ZXL_ID = x.ZXL_ID)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS (SELECT i.ZXL_ID FROM INSERTED i WHERE i.ZXL_ZSNID IS NULL)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Szablon.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS(SELECT i.ZXL_ZSNID FROM INSERTED i \r\n" +
"        WHERE ZXL_ZSNID IS NOT NULL AND ZXL_ZSNID NOT IN (SELECT ZSN_ID FROM ZSN_ZamowieniaSzablonyNaglowki))\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZSN_ZamowieniaSzablonyNaglowki.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS(SELECT i.ZXL_KONID FROM INSERTED i \r\n" +
"        WHERE ZXL_KONID IS NOT NULL AND ZXL_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS(SELECT i.ZXL_LOKID FROM INSERTED i \r\n" +
"        WHERE ZXL_LOKID IS NOT NULL AND ZXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"\r\n" +
"    SELECT TOP 1 \r\n" +
"        @runCzyCentrala = VSSP_CzyCentrala, \r\n" +
"        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n" +
"        @runSTAID = STA_ID, \r\n" +
"        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n" +
"    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n" +
"        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n" +
"    WHERE STA_NazwaKomputera = HOST_NAME() \r\n" +
"    ORDER BY STA_DataOstatniejAktywnosci desc \r\n" +
"\r\n" +
"    SELECT TOP 1 \r\n" +
"        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n" +
"        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n" +
"        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n" +
"    FROM dbo.TAM_TabeleMetadane \r\n" +
"    WHERE TAM_TabelaNazwa = 'ZXL_ZsnXKonXLok' \r\n" +
"\r\n" +
"    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
"    BEGIN \r\n" +
"        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END \r\n" +
"\r\n" +
"END \r\n" +
"\r\n" +
"DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT \r\n" +
"SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXL_Dodane FROM INSERTED \r\n" +
"DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXL_ID FROM #ZXL_Dodane \r\n" +
"OPEN Dodane\r\n" +
"\r\n" +
"WHILE 1=1\r\n" +
"BEGIN\r\n" +
"    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id\r\n" +
"    IF @@FETCH_STATUS <> 0\r\n" +
"        BREAK\r\n" +
"\r\n" +
"    SET @ustalony_id = NULL\r\n" +
"    IF ISNULL(@id,0) <= 0\r\n" +
"    BEGIN\r\n" +
"        EXEC spPodajIDDlaTabeli 'ZXL_ZsnXKonXLok', @ustalony_id OUTPUT \r\n" +
"    END\r\n" +
"    ELSE\r\n" +
"    BEGIN\r\n" +
"        SET @ustalony_id = @id\r\n" +
"    END\r\n" +
"\r\n" +
"    INSERT INTO ZXL_ZsnXKonXLok with (ROWLOCK) (\r\n" +
"       ZXL_ID, \r\n" +
"       ZXL_ZSNID, \r\n" +
"       ZXL_KONID, \r\n" +
"       ZXL_LOKID ) \r\n" +
"    SELECT\r\n" +
"       @ustalony_id, \r\n" +
"       ZXL_ZSNID, \r\n" +
"       ZXL_KONID, \r\n" +
"       ZXL_LOKID \r\n" +
"    FROM #ZXL_Dodane \r\n" +
"    WHERE NrWiersza_Dodane = @nr_wiersza\r\n" +
"\r\n" +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
"    BEGIN\r\n" +
"        DECLARE @strObiekt NVARCHAR(100)\r\n" +
"        set @strObiekt = ''\r\n" +
"    END\r\n" +
"END\r\n" +
"\r\n" +
"CLOSE Dodane\r\n" +
"DEALLOCATE Dodane\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'ZXL_ZsnXKonXLok'\r\n" +
"\r\n" +
"END\r\n";

            // Each call returns a newly built object. In the trigger, #ZXL_Dodane is never dropped
            // by the text; as a local temporary table created inside the trigger, it is removed
            // when the trigger finishes. ROW_NUMBER is taken over no real order, so which row
            // receives which generated ID is not fixed.
            return t;
        }

    }

}
