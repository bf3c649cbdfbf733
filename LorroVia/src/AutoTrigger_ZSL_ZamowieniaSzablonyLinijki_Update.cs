/*
 * Builds the stored-object description of an INSTEAD OF UPDATE trigger and returns it with its
 * name, type and SQL text. For ordinary sessions, the trigger first runs set-wide checks on
 * INSERTED, then loads the workstation and table metadata used by the branch refusal. It then
 * walks INSERTED with a cursor, compares each row with the stored row and writes it back. A failed
 * check raises severity 16, rolls back and returns before any later row is written.
 * spTZM_ZapiszZmiane runs after the cursor is closed, even when INSERTED is empty.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wyzwalacz AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update
    /// </summary> 
    public class AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for ZSL_ZamowieniaSzablonyLinijki. The trigger
        /// replaces the update, so rows change only through its own UPDATE, which runs one row at a
        /// time in a cursor. Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting
        /// skip every check and only write the rows. All other sessions first have key changes,
        /// NULL header, article, quantity or content, and links to missing headers or articles
        /// rejected, with the whole transaction rolled back. A branch workstation is refused when
        /// any compared field differs, unless TAM_TabeleMetadane allows two-way sending, marks the
        /// table undeletable or turns sending off. A change to or from NULL also counts as a
        /// change. The block only fires while the last activity is earlier than eleven months ahead
        /// of now. spTZM_ZapiszZmiane is called once after all rows are written.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // UPDATE(ZSL_ID) is true whenever ZSL_ID appears in the SET list, so SET ZSL_ID =
            // ZSL_ID is rejected as a key change too. The checks against
            // ZSN_ZamowieniaSzablonyNaglowki and ART_Artykuly run only when their columns are in
            // the SET list. The workstation and metadata lookup comes after every set-wide check.
            // For service sessions the lookup is skipped, and the per-row branch check is skipped
            // as well.
            DBStoredObject _dbStoredObject = new DBStoredObject();
            // Dane opisowe obiektu - prezentowane na liście obiektów
            _dbStoredObject._Name = "AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update";
            // Since the trigger replaces the update, the table row read by @ZSL_ID still holds the
            // old values. The flag starts at 0 here, unlike in the delete triggers, so rewriting
            // identical values passes even on a branch. Example: if the stored ZSL_Ilosc is 2.000
            // and the new one is 3.000, the flag becomes 1, and a branch workstation whose
            // metadata has two-way sending 0, undeletable 0 and sending 1 is refused before that
            // row is written. Only ZSL_Opis has explicit NULL handling, because the other compared
            // columns were checked non-NULL in INSERTED.
            _dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Definicja obiektu
            _dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSL_ZamowieniaSzablonyLinijki_Update
ON ZSL_ZamowieniaSzablonyLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZSL_ZamowieniaSzablonyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZSL_ZamowieniaSzablonyLinijki'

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
    IF UPDATE (ZSL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSL_ID FROM INSERTED i WHERE i.ZSL_ZSNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSL_ID FROM INSERTED i WHERE i.ZSL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSL_ID FROM INSERTED i WHERE i.ZSL_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZSL_ID FROM INSERTED i WHERE i.ZSL_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zawartość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZSL_ZSNID)
    BEGIN
        IF EXISTS(SELECT i.ZSL_ZSNID FROM INSERTED i 
            WHERE ZSL_ZSNID IS NOT NULL AND ZSL_ZSNID NOT IN (SELECT ZSN_ID FROM ZSN_ZamowieniaSzablonyNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZSN_ZamowieniaSzablonyNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZSL_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ZSL_ARTID FROM INSERTED i 
            WHERE ZSL_ARTID IS NOT NULL AND ZSL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'ZSL_ZamowieniaSzablonyLinijki' 

END 

DECLARE 
    @ZSL_ID int, 
    @ZSL_ZSNID int, 
    @ZSL_ARTID int, 
    @ZSL_Ilosc decimal(9, 3), 
    @ZSL_Zawartosc decimal(9, 3), 
    @ZSL_Opis nvarchar(200) 

DECLARE 
    @ZSL_ID_old int, 
    @ZSL_ZSNID_old int, 
    @ZSL_ARTID_old int, 
    @ZSL_Ilosc_old decimal(9, 3), 
    @ZSL_Zawartosc_old decimal(9, 3), 
    @ZSL_Opis_old nvarchar(200) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZSL_ID, 
    ZSL_ZSNID, 
    ZSL_ARTID, 
    ZSL_Ilosc, 
    ZSL_Zawartosc, 
    ZSL_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZSL_ID, 
       @ZSL_ZSNID, 
       @ZSL_ARTID, 
       @ZSL_Ilosc, 
       @ZSL_Zawartosc, 
       @ZSL_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZSL_ID_old = ZSL_ID , 
            @ZSL_ZSNID_old = ZSL_ZSNID , 
            @ZSL_ARTID_old = ZSL_ARTID , 
            @ZSL_Ilosc_old = ZSL_Ilosc , 
            @ZSL_Zawartosc_old = ZSL_Zawartosc , 
            @ZSL_Opis_old = ZSL_Opis  
        FROM ZSL_ZamowieniaSzablonyLinijki
        WHERE ZSL_ID = @ZSL_ID

        if (
            @ZSL_ID <> @ZSL_ID_old or 
            @ZSL_ZSNID <> @ZSL_ZSNID_old or 
            @ZSL_ARTID <> @ZSL_ARTID_old or 
            @ZSL_Ilosc <> @ZSL_Ilosc_old or 
            @ZSL_Zawartosc <> @ZSL_Zawartosc_old or 
            (@ZSL_Opis <> @ZSL_Opis_old or (@ZSL_Opis is null and @ZSL_Opis_old is not null) or (@ZSL_Opis is not null and @ZSL_Opis_old is null)) 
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
    UPDATE ZSL_ZamowieniaSzablonyLinijki with (ROWLOCK) SET 
       ZSL_ID = @ZSL_ID, 
       ZSL_ZSNID = @ZSL_ZSNID, 
       ZSL_ARTID = @ZSL_ARTID, 
       ZSL_Ilosc = @ZSL_Ilosc, 
       ZSL_Zawartosc = @ZSL_Zawartosc, 
       ZSL_Opis = @ZSL_Opis 
    WHERE ZSL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZSL_ID FROM DELETED) ELSE @ZSL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZSL_ZamowieniaSzablonyLinijki'

END
";
            // When DELETED holds exactly one row, the write-back targets that row's old ZSL_ID.
            // Otherwise each INSERTED row is matched by its own ZSL_ID, which equals the old one
            // because key changes are rejected for ordinary sessions. For example, a one-row
            // update of ZSL_ID 5 rewrites row 5 with the new values. CLOSE and DEALLOCATE release
            // the cursor before the change is recorded.
            return _dbStoredObject;
        }
    }
}
