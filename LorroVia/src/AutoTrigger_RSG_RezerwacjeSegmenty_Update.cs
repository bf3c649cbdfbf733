/*
 * Produces the T-SQL for a trigger that takes over every update of RSG_RezerwacjeSegmenty and
 * reapplies it row by row through a cursor over INSERTED. Callers whose APP_NAME is S4HSerwis,
 * S4HSerwisApp or SQLRemoting skip the checks, the station lookup and the log, but their rows are
 * still written and spTZM_ZapiszZmiane still runs. For other callers, the station is found by
 * HOST_NAME, taking the most recently active match, and the table's TAM_TabeleMetadane flags are
 * read. Together these decide whether a change made outside head office is refused. Each RAISERROR
 * is followed by ROLLBACK TRAN, which undoes the caller's whole transaction.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the definition of an INSTEAD OF UPDATE trigger on RSG_RezerwacjeSegmenty. It rejects
    /// a changed key, and a name that is null, empty or already used by another row. Each applied
    /// change is written to the log through spLOG_ZapiszAuto.
    /// </summary>
    public class AutoTrigger_RSG_RezerwacjeSegmenty_Update
    {
        /// <summary>
        /// Returns the trigger definition and does not execute it.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The object carries only a name, a type and the T-SQL text, and no other field on it
            // is set here.
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            // This name must match the one after CREATE TRIGGER in the text below. The two are
            // separate literals, so renaming only one leaves them out of step.
            dbStoredObject._Name = @"AutoTrigger_RSG_RezerwacjeSegmenty_Update";
            // In the trigger text that follows, each row's old values are read from the table
            // itself, which an INSTEAD OF trigger has not yet changed. Once any row differs, the
            // change flag stays 1 for every later row in the statement. A null old name makes its
            // comparison unknown, so that field does not set the flag. The final UPDATE finds its
            // target by the ID in DELETED when exactly one row was updated, and by the ID from
            // INSERTED otherwise. For example, a one-row update from ID 5 to ID 7 targets row 5,
            // while a two-row update targets each row by its own ID.
            dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // LEN ignores trailing spaces, so a name made only of spaces counts as empty and is
            // rejected. The duplicate-name check compares against the rows currently in the table,
            // before this update is applied. The log entry is built from @RSG_Nazwa, which the
            // earlier checks have already required to be non-null.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_RSG_RezerwacjeSegmenty_Update
ON RSG_RezerwacjeSegmenty
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSG_RezerwacjeSegmenty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSG_RezerwacjeSegmenty'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (RSG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSG_ID FROM INSERTED i WHERE i.RSG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RSG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.RSG_ID FROM INSERTED i WHERE LEN(i.RSG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.RSG_ID FROM INSERTED i, RSG_RezerwacjeSegmenty x WHERE i.RSG_Nazwa = x.RSG_Nazwa and i.RSG_ID <> x.RSG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'RSG_RezerwacjeSegmenty' 

END 

DECLARE 
    @RSG_ID int, 
    @RSG_Nazwa nvarchar(50) 

DECLARE 
    @RSG_ID_old int, 
    @RSG_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RSG_ID, 
    RSG_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RSG_ID, 
       @RSG_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RSG_ID_old = RSG_ID , 
            @RSG_Nazwa_old = RSG_Nazwa  
        FROM RSG_RezerwacjeSegmenty
        WHERE RSG_ID = @RSG_ID

        if (
            @RSG_ID <> @RSG_ID_old or 
            @RSG_Nazwa <> @RSG_Nazwa_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE RSG_RezerwacjeSegmenty with (ROWLOCK) SET 
       RSG_ID = @RSG_ID, 
       RSG_Nazwa = @RSG_Nazwa 
    WHERE RSG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RSG_ID FROM DELETED) ELSE @RSG_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @RSG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @RSG_ID,
            @LOG_Tabela = 'RSG_RezerwacjeSegmenty',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RSG_RezerwacjeSegmenty'

END
";
            // Each call builds a fresh object.
            return dbStoredObject;
        }
    }
}
