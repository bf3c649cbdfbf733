namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for SSN_SchematySurowcowNaglowki. Because it replaces
    /// the delete, rows are removed only by its own DELETE near the end, after every check has
    /// passed.
    /// </summary>
    public class AutoTrigger_SSN_SchematySurowcowNaglowki_Delete
    {
        /// <summary>
        /// Returns a new DBStoredObject on each call. The name given to _Name must match the name
        /// in the CREATE TRIGGER text.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SSN_SchematySurowcowNaglowki_Delete";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Connections named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check
            // and the logging, but still delete and record the change. The headquarters rule
            // applies only when the workstation is not headquarters and the TAM row marks the
            // table as one-way, deletable and sent. With no matching STA or TAM row, the defaults
            // (headquarters 1, two-way 1) let the delete through. Note that @runDataAktywnosci is
            // compared with now plus 11 months, not minus. A row still referenced from SSL or SSX
            // makes the whole statement roll back with an error. Before that, KMR markers for the
            // referenced SSN ids are cleared, but the rollback undoes that too. The log cursor
            // concatenates SSN_Nazwa, so a NULL name gives a NULL log text. The cursor is LOCAL,
            // so it goes away when the trigger ends.
            o._Text = "\r\nCREATE TRIGGER AutoTrigger_SSN_SchematySurowcowNaglowki_Delete\r\nON SSN_SchematySurowcowNaglowki\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SSN_SchematySurowcowNaglowki'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SSN_SchematySurowcowNaglowki'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'SSN_SchematySurowcowNaglowki' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\n    -- FK_SSL_SchematySurowcowLinijki_SSN_SchematySurowcowNaglowki SSL_SchematySurowcowLinijki.SSL_SSNID -> SSN_ID\r\n    IF EXISTS (SELECT x.SSL_SSNID FROM SSL_SchematySurowcowLinijki x JOIN DELETED d ON x.SSL_SSNID = d.SSN_ID)\r\n    BEGIN\r\n        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSN' AND KMR_TabelaID IN \r\n            (SELECT x.SSL_SSNID FROM SSL_SchematySurowcowLinijki x JOIN DELETED d ON x.SSL_SSNID = d.SSN_ID)\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSL_SchematySurowcowLinijki' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\n    -- FK_SSX_SchematySurowcowPowiazania_SSN_SchematySurowcowNaglowki SSX_SchematySurowcowPowiazania.SSX_SSNID -> SSN_ID\r\n    IF EXISTS (SELECT x.SSX_SSNID FROM SSX_SchematySurowcowPowiazania x JOIN DELETED d ON x.SSX_SSNID = d.SSN_ID)\r\n    BEGIN\r\n        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSN' AND KMR_TabelaID IN \r\n            (SELECT x.SSX_SSNID FROM SSX_SchematySurowcowPowiazania x JOIN DELETED d ON x.SSX_SSNID = d.SSN_ID)\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSX_SchematySurowcowPowiazania' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\nEND \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    DECLARE @id bigint, @kolumna nvarchar(100) \r\n    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT SSN_ID, SSN_Nazwa FROM DELETED \r\n    OPEN Usuniete \r\n    WHILE 1=1\r\n    BEGIN\r\n        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n        IF @@FETCH_STATUS <> 0\r\n            BREAK\r\n\r\n        DECLARE @strZapis NVARCHAR(1000)\r\n        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'\r\n        EXEC dbo.spLOG_ZapiszAuto\r\n            @LOG_OPRID = @runOPRID,\r\n            @LOG_LOTID = 3,\r\n            @LOG_LOPID = 1,\r\n            @LOG_STAID = @runSTAID,\r\n            @LOG_Klucz = @id,\r\n            @LOG_Tabela = 'SSN_SchematySurowcowNaglowki',\r\n            @LOG_Zapis = @strZapis\r\n    END\r\nEND \r\n\r\nDELETE FROM SSN_SchematySurowcowNaglowki WHERE SSN_ID IN (SELECT d.SSN_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'SSN_SchematySurowcowNaglowki'\r\n\r\nEND\r\n";
            return o;
        }
    }
}
