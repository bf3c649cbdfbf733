/*
 * Supplies the CREATE TRIGGER text for an INSTEAD OF UPDATE trigger on POS_Posilki inside a new
 * DBStoredObject. In the SQL, rows from INSERTED first pass set-based checks. A cursor then
 * compares each row with its stored version, may block the write on a non-central station,
 * re-applies the row and logs it. Station settings come from STA_Stanowiska matched on
 * HOST_NAME(), and table settings come from TAM_TabeleMetadane. Both are read once before the loop
 * and shared by every row, and the change flag, once set, carries over to later rows.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the stored-object description for the POS_Posilki update trigger; the SQL text is the
    /// whole payload.
    /// </summary>
    public class AutoTrigger_POS_Posilki_Update
    {
        /// <summary>
        /// Returns a new object on every call; _Name must match the trigger name inside _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The trigger body is built with ALTER-free CREATE TRIGGER text, so it can only be run
            // against a database where this trigger does not yet exist.
            DBStoredObject Result = new DBStoredObject();
            // On top of the pattern shared with PON_PosilkiNazwy, the checks require a number of
            // at least 1 and a non-empty symbol, both unique among the other stored rows. They
            // also require a non-empty name and both flag columns filled. The number and symbol
            // checks run only when those columns are in the SET list, while the null checks run on
            // every update. Uniqueness is tested against the table before the write, so swapping
            // numbers 1 and 2 between two rows in one statement is refused.
            Result._Name = "AutoTrigger_POS_Posilki_Update";
            // POS_GodzOd and POS_GodzDo may be NULL, so their change test adds explicit null
            // cases. With an old POS_GodzOd of NULL and a new one of 8, the test 8 <> NULL is not
            // true, but the third clause is, so the row counts as changed. The other columns use
            // plain <>, which reports no change to or from NULL. The block that follows fires only
            // when VSSP_CzyCentrala is 0 and the metadata row has two-way sending off, the table
            // removable and sending on. With no station row, @runCzyCentrala keeps its default of
            // 1 and nothing is blocked.
            Result._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF UPDATE trigger: the pending UPDATE is dropped, and the cursor loop below
            // re-applies it one row at a time. If the final per-row UPDATE is removed, no change
            // reaches POS_Posilki. Validation, the branch check, per-row logging and the
            // spTZM_ZapiszZmiane call apply only when APP_NAME() is not one of the three listed
            // applications. For those applications the trigger writes the rows without checks or
            // log entries but still records the table change.
            Result._Text = @"
CREATE TRIGGER AutoTrigger_POS_Posilki_Update
ON POS_Posilki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POS_Posilki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POS_Posilki'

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
    IF UPDATE (POS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (POS_Nr)
    BEGIN
        IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.POS_ID FROM INSERTED i, POS_Posilki x WHERE i.POS_Nr = x.POS_Nr and i.POS_ID <> x.POS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (POS_Skrot)
    BEGIN
        IF EXISTS (SELECT i.POS_ID from inserted i where len(i.POS_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.POS_ID FROM INSERTED i, POS_Posilki x WHERE i.POS_Skrot = x.POS_Skrot and i.POS_ID <> x.POS_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (POS_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE LEN(i.POS_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_CzyDoWybraniaWHotelu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy do wybrania w hotelu ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany ? do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'POS_Posilki' 

END 

DECLARE 
    @POS_ID tinyint, 
    @POS_Nr tinyint, 
    @POS_Skrot nchar(10), 
    @POS_Nazwa nvarchar(50), 
    @POS_CzyDoWybraniaWHotelu bit, 
    @POS_CzyZablokowany bit, 
    @POS_GodzOd tinyint, 
    @POS_GodzDo tinyint 

DECLARE 
    @POS_ID_old tinyint, 
    @POS_Nr_old tinyint, 
    @POS_Skrot_old nchar(10), 
    @POS_Nazwa_old nvarchar(50), 
    @POS_CzyDoWybraniaWHotelu_old bit, 
    @POS_CzyZablokowany_old bit, 
    @POS_GodzOd_old tinyint, 
    @POS_GodzDo_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    POS_ID, 
    POS_Nr, 
    POS_Skrot, 
    POS_Nazwa, 
    POS_CzyDoWybraniaWHotelu, 
    POS_CzyZablokowany, 
    POS_GodzOd, 
    POS_GodzDo FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @POS_ID, 
       @POS_Nr, 
       @POS_Skrot, 
       @POS_Nazwa, 
       @POS_CzyDoWybraniaWHotelu, 
       @POS_CzyZablokowany, 
       @POS_GodzOd, 
       @POS_GodzDo 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @POS_ID_old = POS_ID , 
            @POS_Nr_old = POS_Nr , 
            @POS_Skrot_old = POS_Skrot , 
            @POS_Nazwa_old = POS_Nazwa , 
            @POS_CzyDoWybraniaWHotelu_old = POS_CzyDoWybraniaWHotelu , 
            @POS_CzyZablokowany_old = POS_CzyZablokowany , 
            @POS_GodzOd_old = POS_GodzOd , 
            @POS_GodzDo_old = POS_GodzDo  
        FROM POS_Posilki
        WHERE POS_ID = @POS_ID

        if (
            @POS_ID <> @POS_ID_old or 
            @POS_Nr <> @POS_Nr_old or 
            @POS_Skrot <> @POS_Skrot_old or 
            @POS_Nazwa <> @POS_Nazwa_old or 
            @POS_CzyDoWybraniaWHotelu <> @POS_CzyDoWybraniaWHotelu_old or 
            @POS_CzyZablokowany <> @POS_CzyZablokowany_old or 
            (@POS_GodzOd <> @POS_GodzOd_old or (@POS_GodzOd is null and @POS_GodzOd_old is not null) or (@POS_GodzOd is not null and @POS_GodzOd_old is null)) or 
            (@POS_GodzDo <> @POS_GodzDo_old or (@POS_GodzDo is null and @POS_GodzDo_old is not null) or (@POS_GodzDo is not null and @POS_GodzDo_old is null)) 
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
    UPDATE POS_Posilki with (ROWLOCK) SET 
       POS_ID = @POS_ID, 
       POS_Nr = @POS_Nr, 
       POS_Skrot = @POS_Skrot, 
       POS_Nazwa = @POS_Nazwa, 
       POS_CzyDoWybraniaWHotelu = @POS_CzyDoWybraniaWHotelu, 
       POS_CzyZablokowany = @POS_CzyZablokowany, 
       POS_GodzOd = @POS_GodzOd, 
       POS_GodzDo = @POS_GodzDo 
    WHERE POS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT POS_ID FROM DELETED) ELSE @POS_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @POS_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @POS_ID,
            @LOG_Tabela = 'POS_Posilki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'POS_Posilki'

END
";
            // The write matches DELETED's POS_ID when the statement touched one row, and the row's
            // own POS_ID otherwise. Changes to POS_ID are refused for checked applications, so the
            // CASE only matters for the three listed ones: a single-row key change from 3 to 4
            // still finds row 3. Log entries carry the operator and station read from
            // STA_Stanowiska, which stay NULL if no station row matches HOST_NAME().
            // spTZM_ZapiszZmiane runs after the cursor is freed and outside the application test,
            // so every caller reaches it.
            return Result;
        }
        
    }
}
