/*
 * Builds, as text, a SQL Server trigger that replaces inserts into TAR_Taryfy, and returns it in a
 * DBStoredObject. For ordinary sessions the trigger checks the rows in a fixed order: an ID
 * already in the table, then a NULL name, an empty name and a NULL markup. The first test that
 * fails raises an error and rolls back the caller's transaction. It then reads the station row for
 * HOST_NAME() and the table's TAM_TabeleMetadane row to decide the head-office-only refusal. The
 * rows that pass are copied to a numbered temp table and inserted one at a time by a cursor, and
 * then spTZM_ZapiszZmiane runs once.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for TAR_Taryfy. The changed-fields flag starts at 1, so
    /// an insert at a branch with one-way, sendable metadata is always refused there. A null or
    /// non-positive TAR_ID gets a new value from spPodajIDDlaTabeli. Service sessions skip all
    /// checks.
    /// </summary>
    public class AutoTrigger_TAR_Taryfy_Insert
    {
        /// <summary>
        /// Each call creates and fills a new object, and no SQL runs here. The NULL-name test comes
        /// before the LEN test because LEN(NULL) is NULL and would not match &lt; 1. LEN ignores
        /// trailing spaces, so a name of three spaces gives 0 and is refused.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // With no matching station row, the head-office flag keeps its default of 1 and
            // nothing is refused. If the station's last-activity date is NULL, it becomes now,
            // which is earlier than now plus eleven months, so the date test passes. The refusal
            // never looks at INSERTED, so an insert of zero rows can still be refused at a branch.
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            // The stored name equals the name in the CREATE TRIGGER text, so change both together.
            obj._Name = "AutoTrigger_TAR_Taryfy_Insert";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID. The duplicate-ID check compares only against rows
            // already in the table, not within the inserted batch.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_TAR_Taryfy_Insert
ON TAR_Taryfy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TAR_Taryfy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TAR_Taryfy'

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
    IF EXISTS (SELECT i.TAR_ID FROM INSERTED i, TAR_Taryfy x WHERE i.TAR_ID = x.TAR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAR_ID FROM INSERTED i WHERE i.TAR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa taryfy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAR_ID FROM INSERTED i WHERE LEN(i.TAR_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAR_ID FROM INSERTED i WHERE i.TAR_Narzut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Narzut procentowy na rozmowy.'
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
    WHERE TAM_TabelaNazwa = 'TAR_Taryfy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TAR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TAR_ID FROM #TAR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TAR_Taryfy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO TAR_Taryfy with (ROWLOCK) (
       TAR_ID, 
       TAR_Nazwa, 
       TAR_Narzut ) 
    SELECT
       @ustalony_id, 
       TAR_Nazwa, 
       TAR_Narzut 
    FROM #TAR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TAR_Taryfy'

END
";
            // The temp table is numbered in no set order. When several rows need new IDs, which
            // row gets which ID does not follow the order in which the rows were given.
            return obj;
        }
    }
}
