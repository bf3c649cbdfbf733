/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on ANN_AnkietyNaglowki as a
 * DBStoredObject whose text is one CREATE TRIGGER batch. Inside the trigger, control passes
 * through statement-wide checks on INSERTED, then a lookup of the current workstation and the
 * table's metadata flags, then a cursor that compares each new row with its stored version, writes
 * it and logs it. The @run variables are shared by the checks and the loop, and they keep their
 * preset values when no workstation or metadata row matches. spTZM_ZapiszZmiane runs once, after
 * the cursor is closed.
 */
namespace LorroVia {
    using TortaDor;
    
    
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ANN_AnkietyNaglowki. Sessions whose APP_NAME() is
    /// S4HSerwis, S4HSerwisApp or SQLRemoting skip every check, the central-only rule and the log
    /// entry, yet their rows are still written and spTZM_ZapiszZmiane still runs.
    /// </summary>
    public class AutoTrigger_ANN_AnkietyNaglowki_Update {
        
        /// <summary>
        /// The text is a single CREATE TRIGGER batch. Validation stops at the first failing rule,
        /// raises severity 16 and rolls back the whole statement, so no row of a multi-row update
        /// is written.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            // The checks run before any row is written, in this order: a changed key, a null
            // Nazwa, then, only when ANN_Nazwa is in the SET list, a name with LEN below 1 or one
            // already held by another ID, then a null Opis or null bit flag, then, only when
            // ANN_LOKID is set, a non-null ID missing from LOK_Lokale. IF UPDATE is true whenever
            // the column is in the SET list, even with an unchanged value. LEN ignores trailing
            // spaces, so a name of spaces counts as empty. A null APP_NAME() makes every <> test
            // unknown, so that session follows the service-name path.
            DBStoredObject objDBStoredObject = new DBStoredObject();
            // The workstation is the most recently active STA_Stanowiska row whose computer name
            // equals HOST_NAME(). With no such row @runCzyCentrala stays 1, so the central-only
            // rule cannot fire. That rule needs all of these: a non-central station, metadata that
            // is not two-way and not non-deletable but sends data, a changed row, and an activity
            // date before GETDATE() plus 11 months. Example: a null STA_DataOstatniejAktywnosci
            // becomes GETDATE(), which is earlier than GETDATE() plus 11 months, so the date
            // condition holds.
            objDBStoredObject._Name = "AutoTrigger_ANN_AnkietyNaglowki_Update";
            // The change test compares the seven columns with <>, which gives unknown when either
            // side is null, so only ANN_LOKID has explicit IS NULL terms and a move from null to 3
            // or from 3 to null counts. The change flag is never reset in the loop, so after one
            // changed row every later row counts as changed. The write targets the DELETED key
            // when DELETED has exactly one row and the INSERTED key otherwise; a service session
            // updating one row from ID 5 to 7 writes to the row with ID 5. Outside service
            // sessions, each row, changed or not, gets a log entry of type 1.
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Because the trigger replaces the update, the cursor's UPDATE is the only write. The
            // old values read inside the loop are still the stored ones, since each row is
            // compared before it is itself updated.
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ANN_AnkietyNaglowki_Update
ON ANN_AnkietyNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ANN_AnkietyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ANN_AnkietyNaglowki'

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
    IF UPDATE (ANN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ANN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE LEN(i.ANN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ANN_ID FROM INSERTED i, ANN_AnkietyNaglowki x WHERE i.ANN_Nazwa = x.ANN_Nazwa and i.ANN_ID <> x.ANN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Tekst nagłówka do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowana? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_CzyWysylacPoWymeldowaniu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wysyłać po wymeldowaniu z hotelu? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_CzyPokazywacKlientowi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pokazywać klientowi? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ANN_LOKID)
    BEGIN
        IF EXISTS(SELECT i.ANN_LOKID FROM INSERTED i 
            WHERE ANN_LOKID IS NOT NULL AND ANN_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'ANN_AnkietyNaglowki' 

END 

DECLARE 
    @ANN_ID int, 
    @ANN_Nazwa nvarchar(50), 
    @ANN_Opis nvarchar(1000), 
    @ANN_CzyZablokowana bit, 
    @ANN_CzyWysylacPoWymeldowaniu bit, 
    @ANN_CzyPokazywacKlientowi bit, 
    @ANN_LOKID int 

DECLARE 
    @ANN_ID_old int, 
    @ANN_Nazwa_old nvarchar(50), 
    @ANN_Opis_old nvarchar(1000), 
    @ANN_CzyZablokowana_old bit, 
    @ANN_CzyWysylacPoWymeldowaniu_old bit, 
    @ANN_CzyPokazywacKlientowi_old bit, 
    @ANN_LOKID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ANN_ID, 
    ANN_Nazwa, 
    ANN_Opis, 
    ANN_CzyZablokowana, 
    ANN_CzyWysylacPoWymeldowaniu, 
    ANN_CzyPokazywacKlientowi, 
    ANN_LOKID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ANN_ID, 
       @ANN_Nazwa, 
       @ANN_Opis, 
       @ANN_CzyZablokowana, 
       @ANN_CzyWysylacPoWymeldowaniu, 
       @ANN_CzyPokazywacKlientowi, 
       @ANN_LOKID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ANN_ID_old = ANN_ID , 
            @ANN_Nazwa_old = ANN_Nazwa , 
            @ANN_Opis_old = ANN_Opis , 
            @ANN_CzyZablokowana_old = ANN_CzyZablokowana , 
            @ANN_CzyWysylacPoWymeldowaniu_old = ANN_CzyWysylacPoWymeldowaniu , 
            @ANN_CzyPokazywacKlientowi_old = ANN_CzyPokazywacKlientowi , 
            @ANN_LOKID_old = ANN_LOKID  
        FROM ANN_AnkietyNaglowki
        WHERE ANN_ID = @ANN_ID

        if (
            @ANN_ID <> @ANN_ID_old or 
            @ANN_Nazwa <> @ANN_Nazwa_old or 
            @ANN_Opis <> @ANN_Opis_old or 
            @ANN_CzyZablokowana <> @ANN_CzyZablokowana_old or 
            @ANN_CzyWysylacPoWymeldowaniu <> @ANN_CzyWysylacPoWymeldowaniu_old or 
            @ANN_CzyPokazywacKlientowi <> @ANN_CzyPokazywacKlientowi_old or 
            @ANN_LOKID <> @ANN_LOKID_old or 
            (@ANN_LOKID IS NULL AND @ANN_LOKID_old IS NOT NULL) or 
            (@ANN_LOKID IS NOT NULL AND @ANN_LOKID_old IS NULL) 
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
    UPDATE ANN_AnkietyNaglowki with (ROWLOCK) SET 
       ANN_ID = @ANN_ID, 
       ANN_Nazwa = @ANN_Nazwa, 
       ANN_Opis = @ANN_Opis, 
       ANN_CzyZablokowana = @ANN_CzyZablokowana, 
       ANN_CzyWysylacPoWymeldowaniu = @ANN_CzyWysylacPoWymeldowaniu, 
       ANN_CzyPokazywacKlientowi = @ANN_CzyPokazywacKlientowi, 
       ANN_LOKID = @ANN_LOKID 
    WHERE ANN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ANN_ID FROM DELETED) ELSE @ANN_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ANN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ANN_ID,
            @LOG_Tabela = 'ANN_AnkietyNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ANN_AnkietyNaglowki'

END
";
            // The caller owns the returned object. Only its name, type and text are set here.
            return objDBStoredObject;
        }
    }
}
