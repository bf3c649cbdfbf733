/*
 * Produces the SQL text of an INSTEAD OF INSERT trigger on AKK_ArtykulyKodyKreskowe and packages
 * it with its name and type in a DBStoredObject for the caller. The trigger first validates the
 * inserted rows and can abort the statement. It then writes the rows itself under assigned IDs and
 * finally logs the change for the table. Validation and the central-site check run only when
 * APP_NAME() is not one of the three application names listed in the text. For those three names,
 * rows are inserted without any of the checks.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Holds no state; each call to CreateStoredObject builds and fills a new object.
    /// </summary>
    public class AutoTrigger_AKK_ArtykulyKodyKreskowe_Insert
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // For the trigger built here, inserting rows with AKK_ID 0, 17 and NULL stores the
            // first and third under IDs from spPodajIDDlaTabeli and the second under 17. When the
            // checks run, the statement is rejected first if 17 already exists in the table.
            DBStoredObject dbObj = new DBStoredObject();
            // The name equals the trigger name in the CREATE TRIGGER text below, so a rename has
            // to change both.
            dbObj._Name ="AutoTrigger_AKK_ArtykulyKodyKreskowe_Insert";
            // In the trigger text, every failed check raises a severity 16 error and rolls back
            // the whole transaction, so no row of the statement is stored. The duplicate-ID check
            // compares against rows already in the table, and rows with a null AKK_ID never match
            // there. The central-site rejection needs all five flags at their blocking values. The
            // declared defaults keep it off when no workstation row exists for HOST_NAME()
            // (CzyCentrala stays 1) or when no TAM_TabeleMetadane row exists
            // (CzyWysylkaDwukierunkowa stays 1).
            dbObj._Typ=DBStoredObjectTypes.TR;
            // Each inserted row with an ID that is null or not positive gets a new ID from
            // spPodajIDDlaTabeli; otherwise its own ID is kept. Rows are copied one by one from a
            // numbered copy of the inserted rows, each matched on its own row number.
            // After the loop, spTZM_ZapiszZmiane records the change to the table.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_AKK_ArtykulyKodyKreskowe_Insert
ON AKK_ArtykulyKodyKreskowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AKK_ArtykulyKodyKreskowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AKK_ArtykulyKodyKreskowe'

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
    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i, AKK_ArtykulyKodyKreskowe x WHERE i.AKK_ID = x.AKK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_AKTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj podziału.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zawartość.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kod.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AKK_ID FROM INSERTED i WHERE i.AKK_WagaOpakowania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Tara.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AKK_ARTID FROM INSERTED i 
        WHERE AKK_ARTID IS NOT NULL AND AKK_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AKK_AKTID FROM INSERTED i 
        WHERE AKK_AKTID IS NOT NULL AND AKK_AKTID NOT IN (SELECT AKT_ID FROM AKT_ArtykulyKodyKreskoweTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem AKT_ArtykulyKodyKreskoweTypy.'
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
    WHERE TAM_TabelaNazwa = 'AKK_ArtykulyKodyKreskowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @lp INT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS Lp, * INTO #AKK_Dodane FROM INSERTED
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT Lp, AKK_ID FROM #AKK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @lp, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AKK_ArtykulyKodyKreskowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AKK_ArtykulyKodyKreskowe with (ROWLOCK) (
       AKK_ID, 
       AKK_ARTID, 
       AKK_AKTID, 
       AKK_Zawartosc, 
       AKK_Kod, 
       AKK_WagaOpakowania, 
       AKK_CechaR, 
       AKK_CechaK, 
       AKK_Opis ) 
    SELECT
       @ustalony_id, 
       AKK_ARTID, 
       AKK_AKTID, 
       AKK_Zawartosc, 
       AKK_Kod, 
       AKK_WagaOpakowania, 
       AKK_CechaR, 
       AKK_CechaK, 
       AKK_Opis 
    FROM #AKK_Dodane 
    WHERE Lp = @lp

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane
DROP TABLE #AKK_Dodane

exec dbo.spTZM_ZapiszZmiane 'AKK_ArtykulyKodyKreskowe'

END
";
            // Returns the filled object; this method does not execute the SQL itself.
            return dbObj;
        }
    }
}
