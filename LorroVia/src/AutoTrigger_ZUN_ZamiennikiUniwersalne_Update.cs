/*
 * Builds, on each call, a DBStoredObject whose text defines an INSTEAD OF UPDATE trigger. SQL
 * Server hands that trigger the new rows in INSERTED and the old ones in DELETED, and the table
 * changes only through the trigger's own UPDATE. Inside the text, control runs through set-based
 * checks on INSERTED, then one station and metadata lookup whose flags every row shares, then a
 * cursor that compares, writes back and logs each row, and finally one spTZM_ZapiszZmiane call. A
 * failed check raises severity 16 and rolls back the whole transaction, so no row of the statement
 * is written.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for ZUN_ZamiennikiUniwersalne. Checks apply only
    /// outside the S4HSerwis, S4HSerwisApp and SQLRemoting sessions. Changing ZUN_ID is refused,
    /// because each row is written back by matching on ZUN_ID. A name may not become empty, but
    /// only when ZUN_Nazwa is in the SET list. Both article links and the quantity factor must be
    /// non-NULL on every updated row, whichever columns were set. The ART_Artykuly link checks run
    /// only for the link columns actually named in the SET list.
    /// </summary>
    public class AutoTrigger_ZUN_ZamiennikiUniwersalne_Update
    {

        public static DBStoredObject CreateStoredObject()
        {
            // Each row is written back with ROWLOCK and logged through spLOG_ZapiszAuto with
            // LOG_LOTID 1 and LOG_LOPID 1. Because @strZapis is built by concatenation, a NULL
            // ZUN_Nazwa makes the log text NULL. The cursor variables ZUN_ID and the article IDs
            // are int, and the quantity factor is decimal(9,3). So a value like 1.2345 is written
            // as 1.235, which follows SQL Server's decimal conversion.
            DBStoredObject t = new DBStoredObject();
            // The same name is written again in the CREATE TRIGGER line of _Text; the two literals
            // are independent, so renaming the trigger means changing both.
            t._Name = "AutoTrigger_ZUN_ZamiennikiUniwersalne_Update";
            // Nothing in this method compares _Typ with the statement in _Text, so the marker and
            // the CREATE TRIGGER text have to be kept consistent by hand.
            t._Typ = DBStoredObjectTypes.TR;
            // LEN ignores trailing spaces, so a name made only of spaces is refused as empty,
            // while a NULL name makes LEN(...) < 1 unknown and passes. In the cursor, article IDs
            // and the factor are compared with plain <>, so NULL on either side counts as
            // unchanged; only the name is compared null-safely. The change flag is set but never
            // cleared between rows, so after one changed row every later row counts as changed.
            // Example: a branch station with two-way sending 0, non-deletable 0, sending 1 and a
            // renamed row is refused.
            t._Text =
"\r\n" +
"CREATE TRIGGER AutoTrigger_ZUN_ZamiennikiUniwersalne_Update\r\n" +
"ON ZUN_ZamiennikiUniwersalne\r\n" +
"INSTEAD OF UPDATE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'ZUN_ZamiennikiUniwersalne'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'ZUN_ZamiennikiUniwersalne'\r\n" +
"\r\n" +
"DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  \r\n" +
"set @runCzyCentrala = 1\r\n" +
"set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
"set @runCzyBylaZmianaIstotnychPol  = 0\r\n" +
"set @runCzyTabelaNieusuwalna  = 0\r\n" +
"set @runCzyWysylacDane  = 1\r\n" +
"DECLARE @AppName NVARCHAR(50) \r\n" +
"SET @AppName = APP_NAME() \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    SET @AppName = @AppName \r\n" +
"    IF UPDATE (ZUN_ID)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' \r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF UPDATE (ZUN_Nazwa)\r\n" +
"    BEGIN\r\n" +
"        IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE LEN(i.ZUN_Nazwa) < 1)\r\n" +
"        BEGIN\r\n" +
"            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
"            RAISERROR(@Komunikat, 16, 1)\r\n" +
"            ROLLBACK TRAN\r\n" +
"            RETURN\r\n" +
"        END\r\n" +
"\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE i.ZUN_ARTIDCoZamieniamy IS NULL)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Co zamieniamy ? do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE i.ZUN_ARTIDCzymZamieniamy IS NULL)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czym zamieniamy? do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS (SELECT i.ZUN_ID FROM INSERTED i WHERE i.ZUN_WspolczynnikIlosci IS NULL)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Współczynnik ilości do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF UPDATE (ZUN_ARTIDCoZamieniamy)\r\n" +
"    BEGIN\r\n" +
"        IF EXISTS(SELECT i.ZUN_ARTIDCoZamieniamy FROM INSERTED i \r\n" +
"            WHERE ZUN_ARTIDCoZamieniamy IS NOT NULL AND ZUN_ARTIDCoZamieniamy NOT IN (SELECT ART_ID FROM ART_Artykuly))\r\n" +
"        BEGIN\r\n" +
"            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'\r\n" +
"            RAISERROR(@Komunikat, 16, 1)\r\n" +
"            ROLLBACK TRAN\r\n" +
"            RETURN\r\n" +
"        END\r\n" +
"    END\r\n" +
"\r\n" +
"    IF UPDATE (ZUN_ARTIDCzymZamieniamy)\r\n" +
"    BEGIN\r\n" +
"        IF EXISTS(SELECT i.ZUN_ARTIDCzymZamieniamy FROM INSERTED i \r\n" +
"            WHERE ZUN_ARTIDCzymZamieniamy IS NOT NULL AND ZUN_ARTIDCzymZamieniamy NOT IN (SELECT ART_ID FROM ART_Artykuly))\r\n" +
"        BEGIN\r\n" +
"            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'\r\n" +
"            RAISERROR(@Komunikat, 16, 1)\r\n" +
"            ROLLBACK TRAN\r\n" +
"            RETURN\r\n" +
"        END\r\n" +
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
"    FROM dbo.TAM_TabeleMetadane with (NOLOCK)\r\n" +
"    WHERE TAM_TabelaNazwa = 'ZUN_ZamiennikiUniwersalne' \r\n" +
"\r\n" +
"END \r\n" +
"\r\n" +
"DECLARE \r\n" +
"    @ZUN_ID int, \r\n" +
"    @ZUN_Nazwa nvarchar(50), \r\n" +
"    @ZUN_ARTIDCoZamieniamy int, \r\n" +
"    @ZUN_ARTIDCzymZamieniamy int, \r\n" +
"    @ZUN_WspolczynnikIlosci decimal(9, 3) \r\n" +
"\r\n" +
"DECLARE \r\n" +
"    @ZUN_ID_old int, \r\n" +
"    @ZUN_Nazwa_old nvarchar(50), \r\n" +
"    @ZUN_ARTIDCoZamieniamy_old int, \r\n" +
"    @ZUN_ARTIDCzymZamieniamy_old int, \r\n" +
"    @ZUN_WspolczynnikIlosci_old decimal(9, 3) \r\n" +
"\r\n" +
"DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n" +
"    ZUN_ID, \r\n" +
"    ZUN_Nazwa, \r\n" +
"    ZUN_ARTIDCoZamieniamy, \r\n" +
"    ZUN_ARTIDCzymZamieniamy, \r\n" +
"    ZUN_WspolczynnikIlosci FROM INSERTED \r\n" +
"OPEN Zmienione\r\n" +
"\r\n" +
"WHILE 1=1\r\n" +
"BEGIN\r\n" +
"    FETCH NEXT FROM Zmienione INTO \r\n" +
"       @ZUN_ID, \r\n" +
"       @ZUN_Nazwa, \r\n" +
"       @ZUN_ARTIDCoZamieniamy, \r\n" +
"       @ZUN_ARTIDCzymZamieniamy, \r\n" +
"       @ZUN_WspolczynnikIlosci \r\n" +
"    IF @@FETCH_STATUS <> 0\r\n" +
"        BREAK\r\n" +
"\r\n" +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
"    BEGIN\r\n" +
"\r\n" +
"        SELECT\r\n" +
"            @ZUN_ID_old = ZUN_ID , \r\n" +
"            @ZUN_Nazwa_old = ZUN_Nazwa , \r\n" +
"            @ZUN_ARTIDCoZamieniamy_old = ZUN_ARTIDCoZamieniamy , \r\n" +
"            @ZUN_ARTIDCzymZamieniamy_old = ZUN_ARTIDCzymZamieniamy , \r\n" +
"            @ZUN_WspolczynnikIlosci_old = ZUN_WspolczynnikIlosci  \r\n" +
"        FROM ZUN_ZamiennikiUniwersalne\r\n" +
"        WHERE ZUN_ID = @ZUN_ID\r\n" +
"\r\n" +
"        if (\r\n" +
"            @ZUN_ID <> @ZUN_ID_old or \r\n" +
"            (@ZUN_Nazwa <> @ZUN_Nazwa_old or (@ZUN_Nazwa is null and @ZUN_Nazwa_old is not null) or (@ZUN_Nazwa is not null and @ZUN_Nazwa_old is null)) or \r\n" +
"            @ZUN_ARTIDCoZamieniamy <> @ZUN_ARTIDCoZamieniamy_old or \r\n" +
"            @ZUN_ARTIDCzymZamieniamy <> @ZUN_ARTIDCzymZamieniamy_old or \r\n" +
"            @ZUN_WspolczynnikIlosci <> @ZUN_WspolczynnikIlosci_old \r\n" +
"        )\r\n" +
"        BEGIN \r\n" +
"            set @runCzyBylaZmianaIstotnychPol = 1 \r\n" +
"        END \r\n" +
"\r\n" +
"        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
"        BEGIN \r\n" +
"            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
"            RAISERROR(@Komunikat, 16, 1)\r\n" +
"            ROLLBACK TRAN\r\n" +
"            RETURN\r\n" +
"        END \r\n" +
"    END\r\n" +
"    UPDATE ZUN_ZamiennikiUniwersalne with (ROWLOCK) SET \r\n" +
"       ZUN_ID = @ZUN_ID, \r\n" +
"       ZUN_Nazwa = @ZUN_Nazwa, \r\n" +
"       ZUN_ARTIDCoZamieniamy = @ZUN_ARTIDCoZamieniamy, \r\n" +
"       ZUN_ARTIDCzymZamieniamy = @ZUN_ARTIDCzymZamieniamy, \r\n" +
"       ZUN_WspolczynnikIlosci = @ZUN_WspolczynnikIlosci \r\n" +
"    WHERE ZUN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZUN_ID FROM DELETED) ELSE @ZUN_ID END\r\n" +
"\r\n" +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
"    BEGIN\r\n" +
"        DECLARE @strZapis NVARCHAR(1000)\r\n" +
"        SET @strZapis = 'Zmieniono [' + @ZUN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' \r\n" +
"        EXEC dbo.spLOG_ZapiszAuto\r\n" +
"            @LOG_OPRID = @runOPRID,\r\n" +
"            @LOG_LOTID = 1,\r\n" +
"            @LOG_LOPID = 1,\r\n" +
"            @LOG_STAID = @runSTAID,\r\n" +
"            @LOG_Klucz = @ZUN_ID,\r\n" +
"            @LOG_Tabela = 'ZUN_ZamiennikiUniwersalne',\r\n" +
"            @LOG_Zapis = @strZapis\r\n" +
"    END\r\n" +
"END\r\n" +
"\r\n" +
"CLOSE Zmienione\r\n" +
"DEALLOCATE Zmienione\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'ZUN_ZamiennikiUniwersalne'\r\n" +
"\r\n" +
"END\r\n";

            // Each call builds a fresh object, so changes a caller makes to it do not reach later
            // calls. When the statement touched exactly one row, the write-back names the row by
            // the ID in DELETED and sets ZUN_ID to the INSERTED value. So for a service session,
            // which skips the key check, a row 5 given ID 9 is looked up under 5. With several
            // rows, each is matched by its ID from INSERTED. Service sessions get no log entry,
            // yet spTZM_ZapiszZmiane still runs once after the cursor is closed.
            return t;
        }

    }

}
