/*
 * Builds the INSTEAD OF UPDATE trigger for CEN_Cenniki and returns it as a
 * TortaDor.DBStoredObject; the SQL is only stored here. The trigger first checks the whole batch:
 * the key, required fields, a positive and unique CEN_Nr, a non-empty and unique CEN_Skrot, a
 * non-empty CEN_Nazwa and an existing WAL_Waluty row. It then reads the caller's workstation and
 * the table metadata, and walks INSERTED with a cursor. Each row is compared with its stored
 * values, may trip the head-office block, is written back and, for non-exempt sessions, is logged
 * through spLOG_ZapiszAuto. spTZM_ZapiszZmiane ends the statement.
 */
namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for CEN_Cenniki. Sessions whose APP_NAME() is
    /// 'ZALTARENSerwis', 'ZALTARENSerwisApp' or 'SQLRemoting' skip every check, the branch-site block
    /// and the audit log, but their rows are still written and the change is still recorded.
    /// </summary>
    public class AutoTrigger_CEN_Cenniki_Update
    {
        /// <summary>
        /// IF UPDATE(col) is true whenever the column is named in the SET list, not only when its
        /// value differs. So SET CEN_ID = CEN_ID is rejected too, and the CEN_Nr, CEN_Skrot,
        /// CEN_Nazwa and CEN_WALID rules run only when those columns are named. The NULL checks on
        /// CEN_Nr, CEN_Skrot, CEN_Nazwa, CEN_CzyZablokowany, CEN_CzyUproszczony, CEN_WALID,
        /// CEN_MaksymalnaIloscWielkosci and CEN_CzyZastrzezony run on every update; CEN_Opis may be
        /// NULL. LEN drops trailing spaces, so a CEN_Skrot or CEN_Nazwa of only spaces has length 0
        /// and fails. CEN_Nr must be at least 1: 0 or -3 fails, 1 passes.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The uniqueness checks read the stored rows, so swapping values in one statement
            // fails. Say row 1 has CEN_Nr 10 and row 2 has CEN_Nr 20. An update setting them to 20
            // and 10 compares row 1's new 20 with row 2's stored 20 and is rejected. CEN_Skrot
            // behaves the same way. A row that keeps its own number passes, since a match needs a
            // different CEN_ID.
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            // The workstation row is the STA_Stanowiska entry whose STA_NazwaKomputera equals
            // HOST_NAME(), taking the latest STA_DataOstatniejAktywnosci; NULL dates sort last in
            // descending order. If no row matches, @runCzyCentrala keeps its default of 1 and
            // @runDataAktywnosci stays NULL. The block's date test is then unknown, so the block
            // never fires, and the log gets NULL operator and workstation IDs. A NULL activity
            // date on a found row becomes GETDATE(), which passes the test of being earlier than
            // eleven months from now; only a date that far ahead fails it.
            dBStoredObject._Name = "AutoTrigger_CEN_Cenniki_Update";
            // The significant-change test runs for each row against the stored row just before
            // that row is written, and the block is checked right after. The other block settings
            // are fixed for the batch, so the first changed row ends the trigger. Rows written in
            // earlier passes are then undone by ROLLBACK TRAN along with the rest of the
            // transaction. Rows whose values all equal the stored ones are still written and still
            // logged, since neither step looks at the flag. The new values of most columns were
            // already checked for NULL, and only CEN_Opis gets the NULL-aware comparison.
            dBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inside the SQL, a changed CEN_ID is rejected outright, because the row cursor writes
            // back by CEN_ID. The unique checks on CEN_Nr and CEN_Skrot compare INSERTED against
            // the table as it stands, so two rows in one batch given the same new number are not
            // caught against each other. The branch-site block fires only when all of these hold:
            // the workstation is not at head office, the table metadata says no two-way sending,
            // the table is deletable, data is sent, and a significant field differs. A change to
            // or from NULL also counts as a change. Once set, @runCzyBylaZmianaIstotnychPol stays
            // 1 for the remaining rows in the batch. The final spTZM_ZapiszZmiane call runs even
            // when no rows changed.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CEN_Cenniki_Update
ON CEN_Cenniki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CEN_Cenniki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CEN_Cenniki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (CEN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CEN_Nr)
    BEGIN
        IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.CEN_ID FROM INSERTED i, CEN_Cenniki x WHERE i.CEN_Nr = x.CEN_Nr and i.CEN_ID <> x.CEN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CEN_Skrot)
    BEGIN
        IF EXISTS (SELECT i.CEN_ID from inserted i where len(i.CEN_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.CEN_ID FROM INSERTED i, CEN_Cenniki x WHERE i.CEN_Skrot = x.CEN_Skrot and i.CEN_ID <> x.CEN_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CEN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE LEN(i.CEN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_CzyUproszczony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Uproszczony do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_WALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Waluta do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_MaksymalnaIloscWielkosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Maks. ilość wielkości do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_CzyZastrzezony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zastrzeżony ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (CEN_WALID)
    BEGIN
        IF EXISTS(SELECT i.CEN_WALID FROM INSERTED i 
            WHERE CEN_WALID IS NOT NULL AND CEN_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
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
    WHERE TAM_TabelaNazwa = 'CEN_Cenniki' 

END 

DECLARE 
    @CEN_ID int, 
    @CEN_Nr int, 
    @CEN_Skrot nchar(10), 
    @CEN_Nazwa nvarchar(50), 
    @CEN_Opis nvarchar(1000), 
    @CEN_CzyZablokowany bit, 
    @CEN_CzyUproszczony bit, 
    @CEN_WALID tinyint, 
    @CEN_MaksymalnaIloscWielkosci tinyint, 
    @CEN_CzyZastrzezony bit 

DECLARE 
    @CEN_ID_old int, 
    @CEN_Nr_old int, 
    @CEN_Skrot_old nchar(10), 
    @CEN_Nazwa_old nvarchar(50), 
    @CEN_Opis_old nvarchar(1000), 
    @CEN_CzyZablokowany_old bit, 
    @CEN_CzyUproszczony_old bit, 
    @CEN_WALID_old tinyint, 
    @CEN_MaksymalnaIloscWielkosci_old tinyint, 
    @CEN_CzyZastrzezony_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    CEN_ID, 
    CEN_Nr, 
    CEN_Skrot, 
    CEN_Nazwa, 
    CEN_Opis, 
    CEN_CzyZablokowany, 
    CEN_CzyUproszczony, 
    CEN_WALID, 
    CEN_MaksymalnaIloscWielkosci, 
    CEN_CzyZastrzezony FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @CEN_ID, 
       @CEN_Nr, 
       @CEN_Skrot, 
       @CEN_Nazwa, 
       @CEN_Opis, 
       @CEN_CzyZablokowany, 
       @CEN_CzyUproszczony, 
       @CEN_WALID, 
       @CEN_MaksymalnaIloscWielkosci, 
       @CEN_CzyZastrzezony 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @CEN_ID_old = CEN_ID , 
            @CEN_Nr_old = CEN_Nr , 
            @CEN_Skrot_old = CEN_Skrot , 
            @CEN_Nazwa_old = CEN_Nazwa , 
            @CEN_Opis_old = CEN_Opis , 
            @CEN_CzyZablokowany_old = CEN_CzyZablokowany , 
            @CEN_CzyUproszczony_old = CEN_CzyUproszczony , 
            @CEN_WALID_old = CEN_WALID , 
            @CEN_MaksymalnaIloscWielkosci_old = CEN_MaksymalnaIloscWielkosci , 
            @CEN_CzyZastrzezony_old = CEN_CzyZastrzezony  
        FROM CEN_Cenniki
        WHERE CEN_ID = @CEN_ID

        if (
            @CEN_ID <> @CEN_ID_old or 
            @CEN_Nr <> @CEN_Nr_old or 
            @CEN_Skrot <> @CEN_Skrot_old or 
            @CEN_Nazwa <> @CEN_Nazwa_old or 
            (@CEN_Opis <> @CEN_Opis_old or (@CEN_Opis is null and @CEN_Opis_old is not null) or (@CEN_Opis is not null and @CEN_Opis_old is null)) or 
            @CEN_CzyZablokowany <> @CEN_CzyZablokowany_old or 
            @CEN_CzyUproszczony <> @CEN_CzyUproszczony_old or 
            @CEN_WALID <> @CEN_WALID_old or 
            @CEN_MaksymalnaIloscWielkosci <> @CEN_MaksymalnaIloscWielkosci_old or 
            @CEN_CzyZastrzezony <> @CEN_CzyZastrzezony_old 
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
    UPDATE CEN_Cenniki with (ROWLOCK) SET 
       CEN_ID = @CEN_ID, 
       CEN_Nr = @CEN_Nr, 
       CEN_Skrot = @CEN_Skrot, 
       CEN_Nazwa = @CEN_Nazwa, 
       CEN_Opis = @CEN_Opis, 
       CEN_CzyZablokowany = @CEN_CzyZablokowany, 
       CEN_CzyUproszczony = @CEN_CzyUproszczony, 
       CEN_WALID = @CEN_WALID, 
       CEN_MaksymalnaIloscWielkosci = @CEN_MaksymalnaIloscWielkosci, 
       CEN_CzyZastrzezony = @CEN_CzyZastrzezony 
    WHERE CEN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT CEN_ID FROM DELETED) ELSE @CEN_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @CEN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @CEN_ID,
            @LOG_Tabela = 'CEN_Cenniki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'CEN_Cenniki'

END
";
            // Every row is written back with the ten listed columns from INSERTED, so columns left
            // out of the caller's SET list are rewritten with their current values. The target row
            // is found by DELETED's CEN_ID when DELETED holds exactly one row, and by the row's
            // own CEN_ID otherwise. In a non-exempt session both are equal, because CEN_ID cannot
            // be named in SET. The log text embeds CEN_Nazwa, and the earlier NULL check keeps
            // that concatenation from becoming NULL. CEN_ID is passed as @LOG_Klucz, with
            // @LOG_LOTID and @LOG_LOPID fixed at 1.
            return dBStoredObject;
        }
    }
}
