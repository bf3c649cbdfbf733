/*
 * Builds the stored-object definition of an INSTEAD OF INSERT trigger on UXA_UprXArt that
 * validates the incoming rows and then inserts them itself, one row per cursor step. For callers
 * whose APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, a series of checks runs first.
 * The first failing check raises an error and rolls back the transaction, so the whole statement
 * fails rather than only the bad rows. Those three applications skip every check. All rows then
 * pass through the same insert loop, and spTZM_ZapiszZmiane records the change.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_UXA_UprXArt_Insert
{
/// <summary>
/// Returns a new DBStoredObject of type TR carrying the trigger's name and full CREATE TRIGGER
/// text; the method itself runs no SQL.
/// </summary>
public static TortaDor.DBStoredObject CreateStoredObject()
{
// _Name and the name in the CREATE TRIGGER text are the same string, so a rename has to change
// both.
DBStoredObject t = new DBStoredObject();

// Checks run in this order and stop at the first failure: an inserted UXA_ID already in
// UXA_UprXArt; a NULL UXA_UPRID, UXA_ARTID, UXA_PLU or UXA_Tara; a UXA_UPRID absent from
// UPR_UrzadzeniaProgramowalne; a UXA_ARTID absent from ART_Artykuly; then the head-office rule.
// UXA_Rodzaj is copied without any check. A NULL UXA_ID never equals an existing ID in the first
// check, so such a row passes it and later gets a generated ID.
t._Name = "AutoTrigger_UXA_UprXArt_Insert";
// #UXA_Dodane is created by SELECT INTO inside the trigger, so it is dropped when the trigger
// finishes. spPodajIDDlaTabeli is called once per row that needs an ID. Example: rows with UXA_ID
// 5, NULL and -1 are stored as 5 and two generated IDs, taking two procedure calls.
t._Typ = DBStoredObjectTypes.TR;

// Rows with UXA_ID null or not positive get an ID from spPodajIDDlaTabeli; others keep their own.
// Each row is matched back by its number in a numbered copy of INSERTED, so it is inserted once,
// under its own ID. Example: three rows with UXA_ID 0 produce nine inserts, three per generated
// ID. The head-office check compares last activity with eleven months ahead of now, so it holds
// for any past activity date, and a workstation that has no STA_Stanowiska row keeps
// @runCzyCentrala = 1 and is let through. spTZM_ZapiszZmiane runs once after all rows are
// inserted.
t._Text = @"
CREATE TRIGGER AutoTrigger_UXA_UprXArt_Insert
ON UXA_UprXArt
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UXA_UprXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UXA_UprXArt'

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
    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i, UXA_UprXArt x WHERE i.UXA_ID = x.UXA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_UPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> ID urządzenia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_PLU IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer na wadze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXA_ID FROM INSERTED i WHERE i.UXA_Tara IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Tara.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UXA_UPRID FROM INSERTED i 
        WHERE UXA_UPRID IS NOT NULL AND UXA_UPRID NOT IN (SELECT UPR_ID FROM UPR_UrzadzeniaProgramowalne))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UPR_UrzadzeniaProgramowalne.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UXA_ARTID FROM INSERTED i 
        WHERE UXA_ARTID IS NOT NULL AND UXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'UXA_UprXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UXA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UXA_ID FROM #UXA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UXA_UprXArt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UXA_UprXArt with (ROWLOCK) (
       UXA_ID, 
       UXA_UPRID, 
       UXA_ARTID, 
       UXA_PLU, 
       UXA_Tara, 
       UXA_Rodzaj ) 
    SELECT
       @ustalony_id, 
       UXA_UPRID, 
       UXA_ARTID, 
       UXA_PLU, 
       UXA_Tara, 
       UXA_Rodzaj 
    FROM #UXA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UXA_UprXArt'

END
";

// Each call builds a fresh DBStoredObject, so callers never share one instance.
return t; }
}
}
