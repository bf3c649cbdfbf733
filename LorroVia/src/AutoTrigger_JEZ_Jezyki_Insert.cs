/*
 * Builds the definition of an INSTEAD OF INSERT trigger on JEZ_Jezyki as a named stored object
 * whose text is the CREATE TRIGGER statement. Unless APP_NAME() is one of three listed names, the
 * SQL first validates the inserted rows and reads the caller's station and table metadata. It then
 * copies INSERTED into a numbered temp table and walks it with a cursor, choosing a key for each
 * row, inserting the row and writing a log entry. It ends with one spTZM_ZapiszZmiane call per
 * statement.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its single static method supplies the trigger definition.
    /// </summary>
    public class AutoTrigger_JEZ_Jezyki_Insert
    {
        /// <summary>
        /// Each call constructs and returns a new DBStoredObject filled with the trigger's name,
        /// type and SQL text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _StoredObj = new DBStoredObject();
            // Matches the trigger name given in the CREATE TRIGGER statement of _Text.
            _StoredObj._Name = @"AutoTrigger_JEZ_Jezyki_Insert";
            // The APP_NAME() gate covers the validations, the station and metadata lookups, and
            // the logging, while the insert loop and spTZM_ZapiszZmiane run for every caller. If
            // APP_NAME() returns NULL, each <> comparison is unknown, so the gate is false and
            // those steps are skipped. The central-only rejection needs a station row with
            // VSSP_CzyCentrala = 0 and a TAM_TabeleMetadane row with TAM_CzyWysylkaDwukierunkowa =
            // 0, because both flags stay at 1 when their lookup finds nothing. A failed check
            // raises severity 16, rolls back the whole transaction and returns before any row is
            // inserted.
            _StoredObj._Typ = DBStoredObjectTypes.TR;
            // A row with JEZ_ID null or at most 0 gets a key from spPodajIDDlaTabeli; a positive
            // JEZ_ID is kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. Here the significant-change flag
            // starts at 1, so any insert from a branch that meets the other conditions is
            // rejected. LEN ignores trailing spaces, so an abbreviation or name made only of
            // spaces counts as empty, while a NULL one passes both length checks. Log entries use
            // the operator and workstation read from STA_Stanowiska; when the host has no row
            // there, both are passed as NULL.
            _StoredObj._Text =  @"
CREATE TRIGGER AutoTrigger_JEZ_Jezyki_Insert
ON JEZ_Jezyki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JEZ_Jezyki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JEZ_Jezyki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.JEZ_ID FROM INSERTED i, JEZ_Jezyki x WHERE i.JEZ_ID = x.JEZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JEZ_ID from inserted i where len(i.JEZ_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JEZ_ID FROM INSERTED i, JEZ_Jezyki x WHERE i.JEZ_Skrot = x.JEZ_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JEZ_ID FROM INSERTED i WHERE LEN(i.JEZ_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JEZ_OBRID FROM INSERTED i 
        WHERE JEZ_OBRID IS NOT NULL AND JEZ_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'JEZ_Jezyki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #JEZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, JEZ_ID FROM #JEZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'JEZ_Jezyki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO JEZ_Jezyki with (ROWLOCK) (
       JEZ_ID, 
       JEZ_Skrot, 
       JEZ_Nazwa, 
       JEZ_OBRID, 
       JEZ_KODISO, 
       JEZ_DataAktualizacji, 
       JEZ_CzyDlaOnline ) 
    SELECT
       @ustalony_id, 
       JEZ_Skrot, 
       JEZ_Nazwa, 
       JEZ_OBRID, 
       JEZ_KODISO, 
       JEZ_DataAktualizacji, 
       JEZ_CzyDlaOnline 
    FROM #JEZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = JEZ_Nazwa
        FROM #JEZ_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'JEZ_Jezyki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'JEZ_Jezyki'

END
";
            // Worked key choice: a batch with JEZ_ID values NULL, -3 and 7 passes 0, -3 and 7
            // through ISNULL(@id,0) <= 0. The first two rows each get a key from
            // spPodajIDDlaTabeli, and the third is inserted as 7. That key is also the LOG_Klucz
            // of the row's log entry, whose text embeds the row's JEZ_Nazwa. An insert of zero
            // rows runs the cursor zero times but still calls spTZM_ZapiszZmiane.
            return _StoredObj;
        }
    }
}
