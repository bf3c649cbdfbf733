/*
 * Produces the name, type value and CREATE TRIGGER text of an INSTEAD OF INSERT trigger on
 * RXP_RopXPos. The trigger replaces the insert, so rows reach the table only through its own
 * INSERT. Ordinary callers first pass statement-wide checks and the head-office check, and any
 * failure raises an error, rolls back and returns. INSERTED is then copied to #RXP_Dodane with row
 * numbers, a cursor walks it, settles each row's ID and inserts that one row, and
 * spTZM_ZapiszZmiane runs once with the table name at the end.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for RXP_RopXPos. Client calls first get checks for
    /// duplicate ID, required ROP and POS, and existing targets, then the head-office block.
    /// </summary>
    public class AutoTrigger_RXP_RopXPos_Insert
    {
        public static DBStoredObject CreateStoredObject()
        { 
            // Each call builds a new object, and nothing is sent to the database here.
            DBStoredObject storedObject = new DBStoredObject();
            // Matches the trigger name after CREATE TRIGGER in the text.
            storedObject._Name = "AutoTrigger_RXP_RopXPos_Insert";
            // Every builder in this document sets this same type value.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // A NULL or non-positive RXP_ID gets a new ID from spPodajIDDlaTabeli. A positive ID
            // is kept as given. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. Service applications skip the
            // duplicate-ID check, so for them a clash falls to whatever constraints the table
            // has.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_RXP_RopXPos_Insert
ON RXP_RopXPos
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXP_RopXPos'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXP_RopXPos'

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
    IF EXISTS (SELECT i.RXP_ID FROM INSERTED i, RXP_RopXPos x WHERE i.RXP_ID = x.RXP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXP_ID FROM INSERTED i WHERE i.RXP_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj pobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXP_ID FROM INSERTED i WHERE i.RXP_POSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Posiłek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXP_ROPID FROM INSERTED i 
        WHERE RXP_ROPID IS NOT NULL AND RXP_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXP_POSID FROM INSERTED i 
        WHERE RXP_POSID IS NOT NULL AND RXP_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'RXP_RopXPos' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXP_ID FROM #RXP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXP_RopXPos', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXP_RopXPos with (ROWLOCK) (
       RXP_ID, 
       RXP_ROPID, 
       RXP_POSID ) 
    SELECT
       @ustalony_id, 
       RXP_ROPID, 
       RXP_POSID 
    FROM #RXP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXP_RopXPos'

END
";
            // Only RXP_ID, RXP_ROPID and RXP_POSID are copied into the table, so a new column must
            // also be added to the trigger's INSERT list. For rows given as RXP_ID NULL, 0 and 57,
            // the first two take IDs from spPodajIDDlaTabeli and the third is inserted as 57.
            // ROLLBACK TRAN inside a trigger ends the caller's transaction too, not just this
            // statement.
            return storedObject;
        }
    }
}
