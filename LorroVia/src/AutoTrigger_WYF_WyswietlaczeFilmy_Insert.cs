/*
 * Produces the definition of a SQL Server trigger that takes over every insert into
 * WYF_WyswietlaczeFilmy, the table of display video schedules. The single static method fills a
 * DBStoredObject with the trigger's name, the trigger type and the T-SQL text, then returns it
 * without touching the database. Inside the trigger, connections other than the service
 * applications first pass a chain of checks. The first check that fails raises an error of
 * severity 16 and rolls back the whole transaction. After that, each inserted row is written
 * separately through a cursor, and spTZM_ZapiszZmiane runs once after the loop for every caller,
 * service applications included.
 */
using TortaDor;

namespace LorroVia {
	/// <summary>
	/// Builds an INSTEAD OF INSERT trigger on WYF_WyswietlaczeFilmy that checks display video
	/// schedules before they are saved.
	/// </summary>
	public class AutoTrigger_WYF_WyswietlaczeFilmy_Insert {

public static DBStoredObject CreateStoredObject()
{
	// Each call creates a new object, so a caller that edits the returned fields does not change
	// what later calls return.
	DBStoredObject currentDBStoredObject = new DBStoredObject();
	// This is the same string as the trigger name in the CREATE TRIGGER statement of the text
	// below.
	currentDBStoredObject._Name = "AutoTrigger_WYF_WyswietlaczeFilmy_Insert";
	// In the text below, ROW_NUMBER over an unspecified order gives each inserted row its own
	// number, and the cursor matches rows back by that number rather than by ID. So two rows that
	// both arrive with WYF_ID 0 are still inserted separately, each with its own ID from
	// spPodajIDDlaTabeli, while a row arriving with WYF_ID 57 keeps 57. The empty-name check uses
	// LEN, which ignores trailing spaces, so a file name made only of spaces is rejected too.
	currentDBStoredObject._Typ = DBStoredObjectTypes.TR;
	// The trigger requires a display (WYRID) that exists in WYR_WyswietlaczeReklam, a non-empty
	// file name and a display hour. The other columns, the day flags and the loop minutes, are
	// copied without checks. An ID that collides with an existing row is rejected unless the
	// connection is one of the service applications. IDs that are null or at most 0 are replaced
	// with one from spPodajIDDlaTabeli, and positive IDs are kept. Unlike ZAS_Zasoby, this trigger
	// writes no log entry for the added row.
	currentDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_WYF_WyswietlaczeFilmy_Insert
ON WYF_WyswietlaczeFilmy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WYF_WyswietlaczeFilmy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WYF_WyswietlaczeFilmy'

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
    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i, WYF_WyswietlaczeFilmy x WHERE i.WYF_ID = x.WYF_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_WYRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>Wyświetlacz.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa pliku filmu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE LEN(i.WYF_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_GodzinaWyswietlenia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <T>Godzina.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WYF_WYRID FROM INSERTED i 
        WHERE WYF_WYRID IS NOT NULL AND WYF_WYRID NOT IN (SELECT WYR_ID FROM WYR_WyswietlaczeReklam))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WYR_WyswietlaczeReklam.'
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
    WHERE TAM_TabelaNazwa = 'WYF_WyswietlaczeFilmy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #WYF_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, WYF_ID FROM #WYF_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'WYF_WyswietlaczeFilmy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO WYF_WyswietlaczeFilmy with (ROWLOCK) (
       WYF_ID, 
       WYF_WYRID, 
       WYF_Nazwa, 
       WYF_CzyPn, 
       WYF_CzyWt, 
       WYF_CzySr, 
       WYF_CzyCz, 
       WYF_CzyPt, 
       WYF_CzySo, 
       WYF_CzyNd, 
       WYF_GodzinaWyswietlenia, 
       WYF_IloscMinutOdtwarzaniaWPetli ) 
    SELECT
       @ustalony_id, 
       WYF_WYRID, 
       WYF_Nazwa, 
       WYF_CzyPn, 
       WYF_CzyWt, 
       WYF_CzySr, 
       WYF_CzyCz, 
       WYF_CzyPt, 
       WYF_CzySo, 
       WYF_CzyNd, 
       WYF_GodzinaWyswietlenia, 
       WYF_IloscMinutOdtwarzaniaWPetli 
    FROM #WYF_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'WYF_WyswietlaczeFilmy'

END
";
	// Nothing here parses or validates the T-SQL, so a syntax error in the text only shows up when
	// the database runs it.
	return currentDBStoredObject;
}
// ENDFUNCTION

} }
