/*
 * Produces, as a TortaDor.DBStoredObject, the text of an INSTEAD OF UPDATE trigger for
 * ZMN_ZestawyModyfikacjeNazwy; the static method only fills name, type and text and returns the
 * object. The trigger reads APP_NAME() once into @AppName and tests it three times: around the
 * whole-statement validation, around the per-row comparison and head-office test, and around the
 * per-row log call. After validation a cursor walks INSERTED. For each row it reads the stored
 * row, may raise the change flag and stop at the head-office test, writes the row with UPDATE and
 * then logs it. spTZM_ZapiszZmiane runs once, after the cursor is closed.
 */
namespace LorroVia
{
    // ==================== AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update ====================
    
    public class AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update
    {
        /// <summary>
        /// Builds an INSTEAD OF UPDATE trigger. The trigger writes each row back itself, so a
        /// column left out of its UPDATE statement would silently keep its old value.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The object starts empty and is filled field by field. Because the trigger runs
            // instead of the update, the table still holds the old values while the checks run, so
            // the uniqueness test compares new values with stored ones. Say row A has language 1
            // and group 5, and row B has language 2 and group 5. One statement that swaps their
            // languages is rejected, because A's new pair (2, 5) matches B's stored pair.
            // UPDATE(column) is true whenever the column is named in the SET list, and LEN ignores
            // trailing spaces, so a name made only of spaces has length 0 and is rejected.
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // The same string appears after CREATE TRIGGER in the text. Unlike the insert and
            // delete triggers, @runCzyBylaZmianaIstotnychPol starts at 0 here. An update that sets
            // every column to its stored value leaves it at 0 and passes the head-office test even
            // on a branch workstation. Only ZMN_Opis gets explicit NULL tests, because the new
            // group, language and name were already checked not NULL for the same callers. The
            // head-office test sits inside the loop, so when a later row fails it, ROLLBACK TRAN
            // also undoes the rows updated on earlier passes.
            dbObj._Name = "AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update";
            // TR marks the object as a trigger. When exactly one row is affected, the UPDATE takes
            // its target ID from DELETED. A service caller skips the key check, so it can change
            // ZMN_ID on a single row and still reach the old row. With several rows, each one is
            // found by its ID from INSERTED. All five columns are written back from the cursor
            // variables. The log text joins in @ZMN_Nazwa, which the NOT NULL check guarantees for
            // the callers that log. @runOPRID and @runSTAID stay NULL when no workstation row
            // matches HOST_NAME().
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The checks run in order and each one rolls back the whole statement on its first
            // failure. First, changing ZMN_ID is forbidden, because rows are matched to their
            // stored version by ID. Next, no other row may have the same language and modification
            // group. Then group, language and name must not be NULL, and an updated name must not
            // have length 0. Finally, a changed group or language must point to an existing row.
            // Service callers (S4HSerwis, S4HSerwisApp, SQLRemoting) skip all of these checks, the
            // head-office block and the logging. For other callers the stored row is read before
            // it is overwritten, so @runCzyBylaZmianaIstotnychPol turns on when any column
            // differs. The flag is never reset, so after one real change it stays set for the
            // remaining rows. A change to or from NULL also counts as a change. The log entry
            // (type 1) is written after each row's update. When the cursor is done,
            // spTZM_ZapiszZmiane records the change for the table.
            dbObj._Text = "\r\n" +
                "CREATE TRIGGER AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Update\r\n" +
                "ON ZMN_ZestawyModyfikacjeNazwy\r\n" +
                "INSTEAD OF UPDATE\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "SET NOCOUNT ON\r\n" +
                "\r\n" +
                "DECLARE @Komunikat varchar(250)\r\n" +
                "SET @Komunikat = ''\r\n" +
                "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
                "SET @NazwaTabeliMianownik = 'ZMN_ZestawyModyfikacjeNazwy'\r\n" +
                "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
                "SET @NazwaTabeliDopelniacz = 'ZMN_ZestawyModyfikacjeNazwy'\r\n" +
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
                "    IF UPDATE (ZMN_ID)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' \r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i, ZMN_ZestawyModyfikacjeNazwy x \r\n" +
                "    WHERE i.ZMN_ID <> x.ZMN_ID and i.ZMN_JEZID = x.ZMN_JEZID  and i.ZMN_ZGMID = x.ZMN_ZGMID )\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można zmienić. Istnieje już wpis dla zestawu obiektow: Jezyk i Grupa modyfikacji.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE i.ZMN_ZGMID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa modyfikacji do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE i.ZMN_JEZID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Jezyk do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE i.ZMN_Nazwa IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF UPDATE (ZMN_Nazwa)\r\n" +
                "    BEGIN\r\n" +
                "        IF EXISTS (SELECT i.ZMN_ID FROM INSERTED i WHERE LEN(i.ZMN_Nazwa) < 1)\r\n" +
                "        BEGIN\r\n" +
                "            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
                "            RAISERROR(@Komunikat, 16, 1)\r\n" +
                "            ROLLBACK TRAN\r\n" +
                "            RETURN\r\n" +
                "        END\r\n" +
                "\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF UPDATE (ZMN_ZGMID)\r\n" +
                "    BEGIN\r\n" +
                "        IF EXISTS(SELECT i.ZMN_ZGMID FROM INSERTED i \r\n" +
                "            WHERE ZMN_ZGMID IS NOT NULL AND ZMN_ZGMID NOT IN (SELECT ZGM_ID FROM ZGM_ZestawyGrupyModyfikacji))\r\n" +
                "        BEGIN\r\n" +
                "            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGM_ZestawyGrupyModyfikacji.'\r\n" +
                "            RAISERROR(@Komunikat, 16, 1)\r\n" +
                "            ROLLBACK TRAN\r\n" +
                "            RETURN\r\n" +
                "        END\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF UPDATE (ZMN_JEZID)\r\n" +
                "    BEGIN\r\n" +
                "        IF EXISTS(SELECT i.ZMN_JEZID FROM INSERTED i \r\n" +
                "            WHERE ZMN_JEZID IS NOT NULL AND ZMN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))\r\n" +
                "        BEGIN\r\n" +
                "            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'\r\n" +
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
                "    WHERE TAM_TabelaNazwa = 'ZMN_ZestawyModyfikacjeNazwy' \r\n" +
                "\r\n" +
                "END \r\n" +
                "\r\n" +
                "DECLARE \r\n" +
                "    @ZMN_ID int, \r\n" +
                "    @ZMN_ZGMID int, \r\n" +
                "    @ZMN_JEZID tinyint, \r\n" +
                "    @ZMN_Nazwa nvarchar(50), \r\n" +
                "    @ZMN_Opis nvarchar(1000) \r\n" +
                "\r\n" +
                "DECLARE \r\n" +
                "    @ZMN_ID_old int, \r\n" +
                "    @ZMN_ZGMID_old int, \r\n" +
                "    @ZMN_JEZID_old tinyint, \r\n" +
                "    @ZMN_Nazwa_old nvarchar(50), \r\n" +
                "    @ZMN_Opis_old nvarchar(1000) \r\n" +
                "\r\n" +
                "DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n" +
                "    ZMN_ID, \r\n" +
                "    ZMN_ZGMID, \r\n" +
                "    ZMN_JEZID, \r\n" +
                "    ZMN_Nazwa, \r\n" +
                "    ZMN_Opis FROM INSERTED \r\n" +
                "OPEN Zmienione\r\n" +
                "\r\n" +
                "WHILE 1=1\r\n" +
                "BEGIN\r\n" +
                "    FETCH NEXT FROM Zmienione INTO \r\n" +
                "       @ZMN_ID, \r\n" +
                "       @ZMN_ZGMID, \r\n" +
                "       @ZMN_JEZID, \r\n" +
                "       @ZMN_Nazwa, \r\n" +
                "       @ZMN_Opis \r\n" +
                "    IF @@FETCH_STATUS <> 0\r\n" +
                "        BREAK\r\n" +
                "\r\n" +
                "    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
                "    BEGIN\r\n" +
                "\r\n" +
                "        SELECT\r\n" +
                "            @ZMN_ID_old = ZMN_ID , \r\n" +
                "            @ZMN_ZGMID_old = ZMN_ZGMID , \r\n" +
                "            @ZMN_JEZID_old = ZMN_JEZID , \r\n" +
                "            @ZMN_Nazwa_old = ZMN_Nazwa , \r\n" +
                "            @ZMN_Opis_old = ZMN_Opis  \r\n" +
                "        FROM ZMN_ZestawyModyfikacjeNazwy\r\n" +
                "        WHERE ZMN_ID = @ZMN_ID\r\n" +
                "\r\n" +
                "        if (\r\n" +
                "            @ZMN_ID <> @ZMN_ID_old or \r\n" +
                "            @ZMN_ZGMID <> @ZMN_ZGMID_old or \r\n" +
                "            @ZMN_JEZID <> @ZMN_JEZID_old or \r\n" +
                "            @ZMN_Nazwa <> @ZMN_Nazwa_old or \r\n" +
                "            (@ZMN_Opis <> @ZMN_Opis_old or (@ZMN_Opis is null and @ZMN_Opis_old is not null) or (@ZMN_Opis is not null and @ZMN_Opis_old is null)) \r\n" +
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
                "    UPDATE ZMN_ZestawyModyfikacjeNazwy with (ROWLOCK) SET \r\n" +
                "       ZMN_ID = @ZMN_ID, \r\n" +
                "       ZMN_ZGMID = @ZMN_ZGMID, \r\n" +
                "       ZMN_JEZID = @ZMN_JEZID, \r\n" +
                "       ZMN_Nazwa = @ZMN_Nazwa, \r\n" +
                "       ZMN_Opis = @ZMN_Opis \r\n" +
                "    WHERE ZMN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZMN_ID FROM DELETED) ELSE @ZMN_ID END\r\n" +
                "\r\n" +
                "    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
                "    BEGIN\r\n" +
                "        DECLARE @strZapis NVARCHAR(1000)\r\n" +
                "        SET @strZapis = 'Zmieniono [' + @ZMN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' \r\n" +
                "        EXEC dbo.spLOG_ZapiszAuto\r\n" +
                "            @LOG_OPRID = @runOPRID,\r\n" +
                "            @LOG_LOTID = 1,\r\n" +
                "            @LOG_LOPID = 1,\r\n" +
                "            @LOG_STAID = @runSTAID,\r\n" +
                "            @LOG_Klucz = @ZMN_ID,\r\n" +
                "            @LOG_Tabela = 'ZMN_ZestawyModyfikacjeNazwy',\r\n" +
                "            @LOG_Zapis = @strZapis\r\n" +
                "    END\r\n" +
                "END\r\n" +
                "\r\n" +
                "CLOSE Zmienione\r\n" +
                "DEALLOCATE Zmienione\r\n" +
                "\r\n" +
                "exec dbo.spTZM_ZapiszZmiane 'ZMN_ZestawyModyfikacjeNazwy'\r\n" +
                "\r\n" +
                "END\r\n";

            // Returns the definition only; nothing is executed here.
            return dbObj;
        }
    }
}
