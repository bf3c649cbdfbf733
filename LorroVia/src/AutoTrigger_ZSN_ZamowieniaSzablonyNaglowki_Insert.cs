/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZSN_ZamowieniaSzablonyNaglowki as a
 * stored object holding its name, type and full SQL text. Inside the trigger, a connection whose
 * APP_NAME() is none of the three listed service names first passes checks on ID clashes, on the
 * name field and on the head-office rule. Any failure raises an error and rolls back the whole
 * statement. Rows then go in one at a time through a cursor, and spTZM_ZapiszZmiane is called once
 * with the table name after the loop, even when the statement carried no rows.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory and keeps no state, so each call returns a new object.
    /// </summary>
    public class AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Insert
    {
        /// <summary>
        /// Generuje obiekt ze skryptem
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The duplicate-ID check joins INSERTED only with rows already stored, and a null
            // ZSN_ID equals nothing there, so such rows always reach ID assignment. Connections
            // under the three listed names skip every check but still insert and record the
            // change.
            TortaDor.DBStoredObject newStoredObject = new TortaDor.DBStoredObject();

            // Matches the name in the script's CREATE TRIGGER line.
            newStoredObject._Name = "AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Insert";
            // The script refuses the insert on head-office grounds only when the workstation found
            // by HOST_NAME() has VSSP_CzyCentrala 0 and the TAM_TabeleMetadane row reads two-way
            // sending 0, non-deletable 0 and send-data 1. If no workstation or metadata row is
            // found, the preset values (1, and 1/0/1) leave the insert allowed. Example: a branch
            // workstation with metadata 0/0/1 and a past last-activity time gets the error.
            newStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // LEN ignores trailing spaces, so a name made only of spaces has length 0 and is
            // refused as empty. ZSN_CzyDomyslny is copied without any check. Rows with ZSN_ID of
            // null, zero or below get IDs from spPodajIDDlaTabeli. Each row is matched back by
            // its number in a numbered copy of INSERTED, so it is inserted once, under its own
            // ID.
            newStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Insert
ON ZSN_ZamowieniaSzablonyNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZSN_ZamowieniaSzablonyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZSN_ZamowieniaSzablonyNaglowki'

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
    IF EXISTS (SELECT i.ZSN_ID FROM INSERTED i, ZSN_ZamowieniaSzablonyNaglowki x WHERE i.ZSN_ID = x.ZSN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSN_ID FROM INSERTED i WHERE i.ZSN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSN_ID FROM INSERTED i WHERE LEN(i.ZSN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'ZSN_ZamowieniaSzablonyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZSN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZSN_ID FROM #ZSN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZSN_ZamowieniaSzablonyNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZSN_ZamowieniaSzablonyNaglowki with (ROWLOCK) (
       ZSN_ID, 
       ZSN_Nazwa, 
       ZSN_CzyDomyslny ) 
    SELECT
       @ustalony_id, 
       ZSN_Nazwa, 
       ZSN_CzyDomyslny 
    FROM #ZSN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZSN_ZamowieniaSzablonyNaglowki'

END
";

            // Callers get the object with all three fields filled; nothing here runs the script.
            return newStoredObject;
        }
    }
}
