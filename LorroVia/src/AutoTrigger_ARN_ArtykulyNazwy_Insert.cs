/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ARN_ArtykulyNazwy and wraps it in a
 * TortaDor.DBStoredObject, together with its name and the TR type. The trigger runs in three
 * stages. First, for sessions whose APP_NAME() is not one of the three service names, it validates
 * the rows and applies the headquarters-only rule. Second, a cursor loop copies each INSERTED row
 * into the table with a settled id. Third, it makes one call to spTZM_ZapiszZmiane for the table.
 * A failed check rolls back and returns before the loop, so spTZM_ZapiszZmiane is reached only
 * when no check has failed.
 */
namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger for ARN_ArtykulyNazwy. Rows reach the table only
    /// through the trigger's own INSERT, one per cursor row.
    /// </summary>
    public class AutoTrigger_ARN_ArtykulyNazwy_Insert
    {
        #region DBStoredObject Methods
            /// <summary>
            /// Returns a new stored object on each call. The SQL text must remain one CREATE
            /// TRIGGER batch.
            /// </summary>
            public static TortaDor.DBStoredObject CreateStoredObject()
            {

                // Outside the three service applications, the trigger rejects the whole statement
                // in these cases: an id already in the table, an article and language pair that
                // already exists, a missing article or language, or a reference to a nonexistent
                // article or language. The duplicate checks compare only against rows already
                // stored, not among the rows of the same statement.
                string sql = "\r\n" +
                "CREATE TRIGGER AutoTrigger_ARN_ArtykulyNazwy_Insert\r\n" +
                "ON ARN_ArtykulyNazwy\r\n" +
                "INSTEAD OF INSERT\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "SET NOCOUNT ON\r\n" +
                "\r\n" +
                "DECLARE @Komunikat varchar(250)\r\n" +
                "SET @Komunikat = ''\r\n" +
                "DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
                "SET @NazwaTabeliMianownik = 'ARN_ArtykulyNazwy'\r\n" +
                "DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
                "SET @NazwaTabeliDopelniacz = 'ARN_ArtykulyNazwy'\r\n" +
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
                "    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i, ARN_ArtykulyNazwy x WHERE i.ARN_ID = x.ARN_ID)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i, ARN_ArtykulyNazwy x \r\n" +
                "    WHERE  i.ARN_ARTID = x.ARN_ARTID  and  i.ARN_JEZID = x.ARN_JEZID )\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Artykuł i Język.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i WHERE i.ARN_ARTID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS (SELECT i.ARN_ID FROM INSERTED i WHERE i.ARN_JEZID IS NULL)\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Język.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS(SELECT i.ARN_ARTID FROM INSERTED i \r\n" +
                "        WHERE ARN_ARTID IS NOT NULL AND ARN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'\r\n" +
                "        RAISERROR(@Komunikat, 16, 1)\r\n" +
                "        ROLLBACK TRAN\r\n" +
                "        RETURN\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    IF EXISTS(SELECT i.ARN_JEZID FROM INSERTED i \r\n" +
                "        WHERE ARN_JEZID IS NOT NULL AND ARN_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))\r\n" +
                "    BEGIN\r\n" +
                "        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'\r\n" +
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
                "    WHERE TAM_TabelaNazwa = 'ARN_ArtykulyNazwy' \r\n" +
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
                "SELECT ROW_NUMBER() OVER (ORDER BY ARN_ID) AS NrWierszaWstawianego, * INTO #DodaneWiersze FROM INSERTED \r\n" +
                "DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWierszaWstawianego, ARN_ID FROM #DodaneWiersze \r\n" +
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
                "        EXEC spPodajIDDlaTabeli 'ARN_ArtykulyNazwy', @ustalony_id OUTPUT \r\n" +
                "    END\r\n" +
                "    ELSE\r\n" +
                "    BEGIN\r\n" +
                "        SET @ustalony_id = @id\r\n" +
                "    END\r\n" +
                "\r\n" +
                "    INSERT INTO ARN_ArtykulyNazwy with (ROWLOCK) (\r\n" +
                "       ARN_ID, \r\n" +
                "       ARN_ARTID, \r\n" +
                "       ARN_JEZID, \r\n" +
                "       ARN_NazwaArtykulu, \r\n" +
                "       ARN_NazwaNaDrukarceZamowien, \r\n" +
                "       ARN_NazwaNaDF, \r\n" +
                "       ARN_NazwaNaFV, \r\n" +
                "       ARN_OpisDlaKlienta ) \r\n" +
                "    SELECT\r\n" +
                "       @ustalony_id, \r\n" +
                "       ARN_ARTID, \r\n" +
                "       ARN_JEZID, \r\n" +
                "       ARN_NazwaArtykulu, \r\n" +
                "       ARN_NazwaNaDrukarceZamowien, \r\n" +
                "       ARN_NazwaNaDF, \r\n" +
                "       ARN_NazwaNaFV, \r\n" +
                "       ARN_OpisDlaKlienta \r\n" +
                "    FROM #DodaneWiersze \r\n" +
                "    WHERE NrWierszaWstawianego = @nr_wiersza\r\n" +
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
                "DROP TABLE #DodaneWiersze\r\n" +
                "\r\n" +
                "exec dbo.spTZM_ZapiszZmiane 'ARN_ArtykulyNazwy'\r\n" +
                "\r\n" +
                "END\r\n";

                // The name must equal the trigger name in the SQL text.
                TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();

                // The text uses CREATE rather than ALTER, so running it in SQL Server where a
                // trigger of this name already exists fails. The headquarters rule in the text
                // relies on defaults: @runCzyCentrala, @runCzyWysylkaDwukierunkowa and
                // @runCzyWysylacDane start at 1, and a SELECT TOP 1 that finds no row assigns
                // nothing. A host with no matching STA_Stanowiska row therefore keeps
                // @runCzyCentrala at 1, and the rule cannot fire. A table with no
                // TAM_TabeleMetadane row keeps two-way sending at 1, with the same effect.
                result._Name = "AutoTrigger_ARN_ArtykulyNazwy_Insert";
                // TR marks the object as a trigger, matching the CREATE TRIGGER text. In that
                // text, @runCzyBylaZmianaIstotnychPol is fixed at 1, so every insert counts as a
                // change to relevant fields. The workstation row chosen is the one with the latest
                // STA_DataOstatniejAktywnosci for HOST_NAME(). Example: VSSP_CzyCentrala is 0, the
                // metadata row has two-way sending 0, not-deletable 0 and send-data 1, and the
                // last activity was yesterday. All six conditions are then true, and the insert is
                // rejected with the headquarters message. If the activity date is null, getdate()
                // is used, which also meets the date condition.
                result._Typ = TortaDor.DBStoredObjectTypes.TR;
                // The text copies the INSERTED rows into #DodaneWiersze with a ROW_NUMBER ordered
                // by ARN_ID, then fetches and inserts each row by that number rather than by
                // ARN_ID. This lets several rows that share a null or zero id each be inserted
                // exactly once. A row whose ARN_ID is null, zero or negative gets its id from
                // spPodajIDDlaTabeli for this table; a positive id is kept. Example: rows with ids
                // NULL and 57 are numbered 1 and 2, since nulls sort first. Row 1 then receives a
                // generated id, and row 2 is stored as 57.
                result._Text = sql;

                // After the loop, the cursor is closed and deallocated and the temp table dropped
                // before spTZM_ZapiszZmiane is called. An INSERT that supplies no rows still fires
                // the trigger. Every EXISTS check is false and the loop ends on its first fetch.
                // Unless the headquarters rule rejects the statement, spTZM_ZapiszZmiane is still
                // called once. Sessions from the three service applications skip validation and
                // the workstation lookup, so their rows go straight to the loop. This includes
                // rows with a repeated id or a missing reference, and nothing in the trigger stops
                // them.
                return result;
            }
        #endregion
    }
}
