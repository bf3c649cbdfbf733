/*
 * Produces the definition of a SQL Server INSTEAD OF INSERT trigger for ZHL_ZasobyHandloweLinijki
 * as a TortaDor.DBStoredObject. The static method fills the object's name, type and T-SQL text and
 * hands it back without touching the database. Inside the trigger, APP_NAME() is read once into
 * @AppName, and that value gates both the validation block and the empty block inside the loop.
 * Control passes from the checks, each able to end the trigger through RAISERROR and ROLLBACK
 * TRAN, to a cursor over a numbered temporary copy of INSERTED, and then to spTZM_ZapiszZmiane.
 * The @run variables get defaults first, which workstation and metadata rows may then overwrite.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZHL_ZasobyHandloweLinijki_Insert ====================
    
    public class AutoTrigger_ZHL_ZasobyHandloweLinijki_Insert
    {
        /// <summary>
        /// Builds an INSTEAD OF INSERT trigger that validates the new rows and then inserts them
        /// itself, one at a time.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The object is created empty and its three fields are set one by one below. In the
            // text, ROLLBACK TRAN inside a trigger ends the caller's whole transaction, not only
            // this INSERT, so earlier work in that transaction is undone too. Severity 16 makes
            // the error reach the client as an ordinary failure. The duplicate check compares
            // INSERTED only with rows already stored, and a NULL ZHL_ID never equals a stored ID,
            // so such rows pass that check.
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // The same string appears after CREATE TRIGGER in the text. The two reference checks
            // run after the NOT NULL checks, so their IS NOT NULL filters drop nothing for rows
            // that get that far, and a row with a NULL header is reported by the earlier message.
            // For inserts @runCzyBylaZmianaIstotnychPol is preset to 1 and not changed, so the
            // head-office test depends only on workstation and metadata values. If no workstation
            // row matches HOST_NAME(), @runCzyCentrala keeps its default of 1 and the insert is
            // allowed.
            dbObj._Name = "AutoTrigger_ZHL_ZasobyHandloweLinijki_Insert";
            // TR marks the object as a trigger. In the date test, an activity date of today is
            // earlier than today plus 11 months, so the block applies; the isnull fallback to
            // getdate() gives the same result. If TAM_TabeleMetadane has no row for this table,
            // two-way sending keeps its default of 1 and the block is skipped. ROW_NUMBER over
            // (SELECT NULL) numbers rows 1 to n in no set order, so three rows all given ZHL_ID 0
            // become 1, 2 and 3. Each is fetched once and gets its ID from its own
            // spPodajIDDlaTabeli call. Only six columns are copied into the table.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Service callers skip every check. For other callers, an ID that already exists is
            // rejected. Header, resource type, both dates and order must not be NULL, and header
            // and resource type must point to existing rows. Inserts are blocked unless the
            // workstation is head office or the table metadata allows them. Each row with a NULL
            // or non-positive ZHL_ID gets a new ID from spPodajIDDlaTabeli; other IDs are kept.
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID. The per-row block after the insert writes no log
            // entry. spTZM_ZapiszZmiane records the change once, after all rows.
            dbObj._Text = "\r\n" +
                "CREATE TRIGGER AutoTrigger_ZHL_ZasobyHandloweLinijki_Insert\r\n" +
                "ON ZHL_ZasobyHandloweLinijki\r\n" +
                "INSTEAD OF INSERT\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "SET NOCOUNT ON\r\n" +
                "\r\n" +
                "DECLARE @Komunikat varchar(250)\r\n" +
                "SET @Komunikat = ''\r\n" +
                "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
                "SET @NazwaTabeliMianownik = 'ZHL_ZasobyHandloweLinijki'\r\n" +
                "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
                "SET @NazwaTabeliDopelniacz = 'ZHL_ZasobyHandloweLinijki'\r\n" +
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
                "    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i, ZHL_ZasobyHandloweLinijki x WHERE i.ZHL_ID = x.ZHL_ID)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_ZHNID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> Wskaźnik na nagłówek.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_ROZID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj zasobów.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_DataOd IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Od dnia.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_DataDo IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Do dnia.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZHL_ID FROM INSERTED i WHERE i.ZHL_Kolejnosc IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kolejność.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS(SELECT i.ZHL_ZHNID FROM INSERTED i \r\n" +
                "        WHERE ZHL_ZHNID IS NOT NULL AND ZHL_ZHNID NOT IN (SELECT ZHN_ID FROM ZHN_ZasobyHandloweNaglowki))\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZHN_ZasobyHandloweNaglowki.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS(SELECT i.ZHL_ROZID FROM INSERTED i \r\n" +
                "        WHERE ZHL_ROZID IS NOT NULL AND ZHL_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'\r\n" +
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
                "    WHERE TAM_TabelaNazwa = 'ZHL_ZasobyHandloweLinijki' \r\n" +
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
                "SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZHL_Dodane FROM INSERTED \r\n" +
                "DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZHL_ID FROM #ZHL_Dodane \r\n" +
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
                "        EXEC spPodajIDDlaTabeli 'ZHL_ZasobyHandloweLinijki', @ustalony_id OUTPUT \r\n" +
                "    END\r\n" +
                "    ELSE\r\n" +
                "    BEGIN\r\n" +
                "        SET @ustalony_id = @id\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    INSERT INTO ZHL_ZasobyHandloweLinijki with (ROWLOCK) (\r\n" +
                "       ZHL_ID, \r\n" +
                "       ZHL_ZHNID, \r\n" +
                "       ZHL_ROZID, \r\n" +
                "       ZHL_DataOd, \r\n" +
                "       ZHL_DataDo, \r\n" +
                "       ZHL_Kolejnosc ) \r\n" +
                "    SELECT\r\n" +
                "       @ustalony_id, \r\n" +
                "       ZHL_ZHNID, \r\n" +
                "       ZHL_ROZID, \r\n" +
                "       ZHL_DataOd, \r\n" +
                "       ZHL_DataDo, \r\n" +
                "       ZHL_Kolejnosc \r\n" +
                "    FROM #ZHL_Dodane \r\n" +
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
                "exec dbo.spTZM_ZapiszZmiane 'ZHL_ZasobyHandloweLinijki'\r\n" +
                "\r\n" +
                "END\r\n";

            // Returns the definition text for the caller to execute.
            return dbObj;
        }
    }
}
