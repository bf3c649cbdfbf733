/*
 * Builds the descriptor of an INSTEAD OF INSERT trigger on RSS_RezerwacjeStolikowStatusy that
 * validates new rows, assigns IDs and inserts them one at a time. Validation and logging run only
 * when APP_NAME() is not one of the three service names; service connections go straight to the
 * insert loop. Rows are written one by one so that a row without a usable ID can get one from
 * spPodajIDDlaTabeli before its INSERT. Each inserted row is logged with LOG_LOTID 2, and the
 * trigger ends by recording the table change with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RSS_RezerwacjeStolikowStatusy_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Each call returns a new descriptor holding the trigger name, type TR and the full
            // CREATE TRIGGER text.
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RSS_RezerwacjeStolikowStatusy_Insert";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The checks run in a fixed order and stop at the first failure: an ID already stored,
            // a missing or negative RSS_Nr, an RSS_Nr already in the table, a missing or empty
            // RSS_Skrot or one already used, a missing or empty RSS_Nazwa or one already used, and
            // a missing RSS_Kolor. The uniqueness checks join INSERTED only to rows already
            // stored, so two new rows in one statement are not compared with each other. LEN
            // ignores trailing spaces, so a symbol made only of spaces counts as empty. The
            // central-only rule is checked after all field checks.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RSS_RezerwacjeStolikowStatusy_Insert
ON RSS_RezerwacjeStolikowStatusy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSS_RezerwacjeStolikowStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSS_RezerwacjeStolikowStatusy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_ID = x.RSS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Nr< 0)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_Nr = x.RSS_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID from inserted i where len(i.RSS_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_Skrot = x.RSS_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE LEN(i.RSS_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i, RSS_RezerwacjeStolikowStatusy x WHERE i.RSS_Nazwa = x.RSS_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSS_ID FROM INSERTED i WHERE i.RSS_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RSS_Kolor.'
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
    WHERE TAM_TabelaNazwa = 'RSS_RezerwacjeStolikowStatusy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RSS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RSS_ID FROM #RSS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RSS_RezerwacjeStolikowStatusy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RSS_RezerwacjeStolikowStatusy with (ROWLOCK) (
       RSS_ID, 
       RSS_Nr, 
       RSS_Skrot, 
       RSS_Nazwa, 
       RSS_Kolor ) 
    SELECT
       @ustalony_id, 
       RSS_Nr, 
       RSS_Skrot, 
       RSS_Nazwa, 
       RSS_Kolor 
    FROM #RSS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = RSS_Nazwa
        FROM #RSS_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'RSS_RezerwacjeStolikowStatusy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RSS_RezerwacjeStolikowStatusy'

END
";
            // ROW_NUMBER over (SELECT NULL) gives each inserted row an arbitrary but distinct
            // number in #RSS_Dodane. The cursor uses that number to pick exactly one row per
            // INSERT, even when several rows share RSS_ID 0 or NULL. An ID that is NULL, zero or
            // negative is replaced by spPodajIDDlaTabeli, while a positive ID is kept: inserting
            // IDs 0 and 15 stores a generated ID and 15. LOG_Klucz receives the ID actually
            // stored, and the log text uses that row's RSS_Nazwa.
            return dbStoredObject;
        }
    }
}
