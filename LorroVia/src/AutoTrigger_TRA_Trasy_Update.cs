/*
 * Builds the stored description of a SQL Server INSTEAD OF UPDATE trigger on TRA_Trasy, with the
 * trigger's script held as text. When APP_NAME() is not one of the three service names, the
 * trigger rejects key changes, NULL number, name or blocked flag, non-positive or repeated
 * numbers, and empty or repeated names, each with RAISERROR and ROLLBACK. It then walks INSERTED
 * with a cursor, performs each row's update itself and logs it through spLOG_ZapiszAuto. It ends
 * with one call to spTZM_ZapiszZmiane per statement. Service connections skip the checks and
 * logging but still get the update and the final call.
 */
using TortaDor;

namespace LorroVia {

    public class AutoTrigger_TRA_Trasy_Update {

        /// <summary>
        /// Each call returns a new object, and the name set below repeats the trigger name given in
        /// CREATE TRIGGER.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_TRA_Trasy_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // The checks in the script compare INSERTED with TRA_Trasy as it still stands, because
            // an INSTEAD OF trigger runs before any row changes. The TRA_ID <> test keeps a row
            // from clashing with its own stored copy. The NULL checks run on every update. The
            // range, empty and duplicate checks on number and name run only when that column is in
            // the SET list. LEN ignores trailing spaces, so a name made only of spaces fails as
            // empty. ROLLBACK TRAN undoes the caller's whole transaction, not only this statement.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_TRA_Trasy_Update
ON TRA_Trasy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TRA_Trasy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TRA_Trasy'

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
    IF UPDATE (TRA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE i.TRA_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer trasy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TRA_Nr)
    BEGIN
        IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE i.TRA_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.TRA_ID FROM INSERTED i, TRA_Trasy x WHERE i.TRA_Nr = x.TRA_Nr and i.TRA_ID <> x.TRA_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE i.TRA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa trasy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TRA_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE LEN(i.TRA_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.TRA_ID FROM INSERTED i, TRA_Trasy x WHERE i.TRA_Nazwa = x.TRA_Nazwa and i.TRA_ID <> x.TRA_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE i.TRA_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowana ? do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'TRA_Trasy' 

END 

DECLARE 
    @TRA_ID int, 
    @TRA_Nr int, 
    @TRA_Nazwa nvarchar(50), 
    @TRA_CzyZablokowany bit 

DECLARE 
    @TRA_ID_old int, 
    @TRA_Nr_old int, 
    @TRA_Nazwa_old nvarchar(50), 
    @TRA_CzyZablokowany_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TRA_ID, 
    TRA_Nr, 
    TRA_Nazwa, 
    TRA_CzyZablokowany FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TRA_ID, 
       @TRA_Nr, 
       @TRA_Nazwa, 
       @TRA_CzyZablokowany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TRA_ID_old = TRA_ID , 
            @TRA_Nr_old = TRA_Nr , 
            @TRA_Nazwa_old = TRA_Nazwa , 
            @TRA_CzyZablokowany_old = TRA_CzyZablokowany  
        FROM TRA_Trasy
        WHERE TRA_ID = @TRA_ID

        if (
            @TRA_ID <> @TRA_ID_old or 
            @TRA_Nr <> @TRA_Nr_old or 
            @TRA_Nazwa <> @TRA_Nazwa_old or 
            @TRA_CzyZablokowany <> @TRA_CzyZablokowany_old 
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
    UPDATE TRA_Trasy with (ROWLOCK) SET 
       TRA_ID = @TRA_ID, 
       TRA_Nr = @TRA_Nr, 
       TRA_Nazwa = @TRA_Nazwa, 
       TRA_CzyZablokowany = @TRA_CzyZablokowany 
    WHERE TRA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TRA_ID FROM DELETED) ELSE @TRA_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @TRA_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @TRA_ID,
            @LOG_Tabela = 'TRA_Trasy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TRA_Trasy'

END
";
            // In the script above, the workstation row is found by HOST_NAME(), newest activity
            // first. If none matches, the central flag keeps its default 1, so the central-only
            // refusal cannot fire. The change flag is never reset inside the cursor, so once one
            // row differs from its stored copy it stays 1 for later rows. A past activity date,
            // such as yesterday, is earlier than now plus 11 months and passes that test. The
            // nested UPDATE does not fire this trigger again. With exactly one row updated it
            // locates that row through DELETED, so a service change of ID 5 to 7 matches row 5.
            // Otherwise it matches on the new ID.
            return obj;
        }
    }
}
