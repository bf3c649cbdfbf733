/*
 * Builds the text of an INSTEAD OF INSERT trigger on ZEN_ZestawyNaglowki and returns it,
 * unexecuted, as a DBStoredObject of type TR. The trigger validates the incoming batch and may
 * refuse it at a branch station. It then inserts the rows one at a time so each gets a real ID,
 * logs each added row, and ends with one spTZM_ZapiszZmiane call. Because it replaces the insert,
 * rows reach the table only through the trigger's own INSERT.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZEN_ZestawyNaglowki_Insert
    {
        /// <summary>
        /// Checks run only when APP_NAME() is none of ZALTARENSerwis, ZALTARENSerwisApp or
        /// SQLRemoting. Each failure raises severity 16, rolls back and returns, so no row of the
        /// batch is kept. In order, it rejects a batch where any row's ZEN_ID already exists, Skrot
        /// or Nazwa is NULL or has LEN below 1, ZEN_ARTID is NULL, or ZEN_ARTID is missing from
        /// ART_Artykuly. LEN ignores trailing spaces, so a Skrot of '   ' fails too. The first
        /// failing check wins.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The station lookup takes the newest STA_Stanowiska row for HOST_NAME(). With no
            // match, @runCzyCentrala keeps its default 1, so the head-office refusal cannot fire.
            // A NULL activity date becomes GETDATE(), which is below the eleven-months-ahead limit
            // and passes.
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_ZEN_ZestawyNaglowki_Insert";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // INSERTED is copied to #ZEN_Dodane with an arbitrary ROW_NUMBER, and the cursor
            // inserts each row by that number, so rows sharing an ID are still inserted once each.
            // For example, IDs (0, NULL, 57) become (new, new, 57), the new ones coming from
            // spPodajIDDlaTabeli. Only the seven listed columns are copied. Each row is logged as
            // 'Dodano [Nazwa] w tabeli [...]' with LOTID 2 and LOPID 1; @strObiekt holds at most
            // 100 characters of the name.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZEN_ZestawyNaglowki_Insert
ON ZEN_ZestawyNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZEN_ZestawyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZEN_ZestawyNaglowki'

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
    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i, ZEN_ZestawyNaglowki x WHERE i.ZEN_ID = x.ZEN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID from inserted i where len(i.ZEN_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE LEN(i.ZEN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa artykułu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZEN_ARTID FROM INSERTED i 
        WHERE ZEN_ARTID IS NOT NULL AND ZEN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'ZEN_ZestawyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZEN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZEN_ID FROM #ZEN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZEN_ZestawyNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZEN_ZestawyNaglowki with (ROWLOCK) (
       ZEN_ID, 
       ZEN_Skrot, 
       ZEN_Nazwa, 
       ZEN_ARTID, 
       ZEN_DataModyfikacji, 
       ZEN_Opis, 
       ZEN_CzyDomyslny ) 
    SELECT
       @ustalony_id, 
       ZEN_Skrot, 
       ZEN_Nazwa, 
       ZEN_ARTID, 
       ZEN_DataModyfikacji, 
       ZEN_Opis, 
       ZEN_CzyDomyslny 
    FROM #ZEN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ZEN_Nazwa
        FROM #ZEN_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ZEN_ZestawyNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZEN_ZestawyNaglowki'

END
";
            // A zero-row insert still meets the station check and, if it passes, the final
            // spTZM_ZapiszZmiane call, which runs once per statement.
            return dBStoredObject;
        }
    }
}
