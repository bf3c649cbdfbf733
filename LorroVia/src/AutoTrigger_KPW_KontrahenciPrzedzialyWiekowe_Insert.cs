/*
 * Produces the text of a trigger that takes the place of every INSERT into
 * KPW_KontrahenciPrzedzialyWiekowe, and returns it in a DBStoredObject with its name and kind. For
 * callers outside the three service application names, the trigger first checks the batch against
 * rows already stored, then reads workstation and table metadata and applies the head-office rule.
 * Every caller then goes through a row-numbered copy of INSERTED: each row gets an ID assigned
 * where none was given and is inserted on its own. After that, spTZM_ZapiszZmiane is called for
 * the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for KPW_KontrahenciPrzedzialyWiekowe. Because it
    /// replaces the insert, rows reach the table only through the INSERT inside its cursor loop;
    /// any validation failure raises severity 16, rolls back the whole transaction and returns, so
    /// no row of a multi-row insert is kept.
    /// </summary>
    public class AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Insert
    {
        /// <summary>
        /// The ID, number and name checks in the generated text join INSERTED to the table, which
        /// does not yet contain the new rows because this trigger replaces the insert; they compare
        /// against stored rows. KPW_Nr must be at least 1, so 0 or -3 is refused. The NULL check on
        /// KPW_Nazwa runs before the length check. LEN ignores trailing spaces, so a name made only
        /// of spaces has length 0 and is refused as empty.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // @runCzyBylaZmianaIstotnychPol is set to 1 from the start in the generated text, so
            // the head-office check depends only on the station's VSSP_CzyCentrala and the
            // TAM_TabeleMetadane flags. If no station or metadata row matches, the defaults keep
            // the check from firing.
            DBStoredObject _retVal = new DBStoredObject();
            // Matches the name in the CREATE TRIGGER line of _Text, so a rename has to change
            // both.
            _retVal._Name = "AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Insert";
            // Set next to the name; the text assigned below starts with CREATE TRIGGER.
            _retVal._Typ = DBStoredObjectTypes.TR;
            // #KPW_Dodane numbers the incoming rows with ROW_NUMBER, so each one can be fetched
            // and inserted by position even when several share a KPW_ID such as 0 or NULL. For
            // each row, an ID that is NULL or not above 0 is replaced by the one
            // spPodajIDDlaTabeli returns through its OUTPUT parameter, and a positive ID is kept.
            // Example: inserting rows with KPW_ID 0, 0 and 12 calls the procedure twice, for rows
            // 1 and 2, and stores the third row with ID 12.
            _retVal._Text =
              "\r\n" +
             "CREATE TRIGGER AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Insert\r\n" +
             "ON KPW_KontrahenciPrzedzialyWiekowe\r\n" +
             "INSTEAD OF INSERT\r\n" +
             "AS\r\n" +
             "BEGIN\r\n" +
             "SET NOCOUNT ON\r\n" +
             "\r\n" +
             "DECLARE @Komunikat varchar(250)\r\n" +
             "SET @Komunikat = ''\r\n" +
             "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
             "SET @NazwaTabeliMianownik = 'KPW_KontrahenciPrzedzialyWiekowe'\r\n" +
             "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
             "SET @NazwaTabeliDopelniacz = 'KPW_KontrahenciPrzedzialyWiekowe'\r\n" +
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
             "    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i, KPW_KontrahenciPrzedzialyWiekowe x WHERE i.KPW_ID = x.KPW_ID)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_Nr< 1)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i, KPW_KontrahenciPrzedzialyWiekowe x WHERE i.KPW_Nr = x.KPW_Nr)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE i.KPW_Nazwa IS NULL)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa przedziału wiekowego.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i WHERE LEN(i.KPW_Nazwa) < 1)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'\r\n" +
             "        RAISERROR(@Komunikat, 16, 1)\r\n" +
             "        ROLLBACK TRAN\r\n" +
             "        RETURN\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    IF EXISTS (SELECT i.KPW_ID FROM INSERTED i, KPW_KontrahenciPrzedzialyWiekowe x WHERE i.KPW_Nazwa = x.KPW_Nazwa)\r\n" +
             "    BEGIN\r\n" +
             "        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'\r\n" +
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
             "    WHERE TAM_TabelaNazwa = 'KPW_KontrahenciPrzedzialyWiekowe' \r\n" +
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
             "SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KPW_Dodane FROM INSERTED \r\n" +
             "DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KPW_ID FROM #KPW_Dodane \r\n" +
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
             "        EXEC spPodajIDDlaTabeli 'KPW_KontrahenciPrzedzialyWiekowe', @ustalony_id OUTPUT \r\n" +
             "    END\r\n" +
             "    ELSE\r\n" +
             "    BEGIN\r\n" +
             "        SET @ustalony_id = @id\r\n" +
             "    END\r\n" +
             "\r\n" +
             "    INSERT INTO KPW_KontrahenciPrzedzialyWiekowe with (ROWLOCK) (\r\n" +
             "       KPW_ID, \r\n" +
             "       KPW_Nr, \r\n" +
             "       KPW_Nazwa, \r\n" +
             "       KPW_CzyDomyslny, \r\n" +
             "       KPW_OdLat, \r\n" +
             "       KPW_DoLat, \r\n" +
             "       KPW_CzyDorosly, \r\n" +
             "       KPW_CzyEmeryt, \r\n" +
             "       KPW_CzyZablokowany, \r\n" +
             "       KPW_KONSkrot ) \r\n" +
             "    SELECT\r\n" +
             "       @ustalony_id, \r\n" +
             "       KPW_Nr, \r\n" +
             "       KPW_Nazwa, \r\n" +
             "       KPW_CzyDomyslny, \r\n" +
             "       KPW_OdLat, \r\n" +
             "       KPW_DoLat, \r\n" +
             "       KPW_CzyDorosly, \r\n" +
             "       KPW_CzyEmeryt, \r\n" +
             "       KPW_CzyZablokowany, \r\n" +
             "       KPW_KONSkrot \r\n" +
             "    FROM #KPW_Dodane \r\n" +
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
              "exec dbo.spTZM_ZapiszZmiane 'KPW_KontrahenciPrzedzialyWiekowe'\r\n" +
             "\r\n" +
             "END\r\n";
            // The object is returned without its text being run. Service callers reach the insert
            // loop without any of the checks, but their rows still get IDs by the same rule.
            return _retVal;
        }
    }
}
