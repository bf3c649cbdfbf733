/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on ARC_ArtykulyCechy, and that trigger
 * then applies the update itself, one row at a time. Unless APP_NAME() is one of three service
 * names, it first rolls back the whole statement when ARC_ID is in the SET list or a required
 * column is NULL. It does the same for ARC_Nr below 1 or already used, and for ARC_Skrot or
 * ARC_Nazwa empty (ARC_Skrot also when already used), each checked only when that column is set.
 * It then reads the station row for HOST_NAME() and the table's metadata row. A cursor over
 * INSERTED compares each row with its stored copy, may refuse the edit away from head office,
 * writes and logs the row, and spTZM_ZapiszZmiane runs once after the loop.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Builds the stored-object definition of the INSTEAD OF UPDATE trigger on ARC_ArtykulyCechy.
    /// The trigger validates edits, applies them and logs them.
    /// </summary>
    public class AutoTrigger_ARC_ArtykulyCechy_Update
    {
        /// <summary>
        /// Each call returns a new DBStoredObject. _Name matches the trigger name used in the
        /// CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A fresh instance is built on every call and no state is kept between calls, so a
            // caller that edits the returned object does not affect another caller's copy.
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_ARC_ArtykulyCechy_Update";
            // The object is typed as a trigger, so _Text must hold a single CREATE TRIGGER
            // statement.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // When a lookup finds nothing, the preset values decide the outcome: with no station
            // row for HOST_NAME(), @runCzyCentrala stays 1, and with no metadata row, two-way
            // sending stays 1, so neither case refuses the edit. @runCzyBylaZmianaIstotnychPol
            // starts at 0 and, once one fetched row differs from its stored copy, stays 1 for the
            // rest of the cursor. Uniqueness checks compare new values with stored rows, so
            // swapping ARC_Nr 1 and 2 between two rows is refused. The UPDATE locates the row by
            // DELETED's ARC_ID for single-row statements, otherwise by @ARC_ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ARC_ArtykulyCechy_Update
ON ARC_ArtykulyCechy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARC_ArtykulyCechy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARC_ArtykulyCechy'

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
    IF UPDATE (ARC_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ARC_Nr)
    BEGIN
        IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ARC_ID FROM INSERTED i, ARC_ArtykulyCechy x WHERE i.ARC_Nr = x.ARC_Nr and i.ARC_ID <> x.ARC_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ARC_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ARC_ID from inserted i where len(i.ARC_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ARC_ID FROM INSERTED i, ARC_ArtykulyCechy x WHERE i.ARC_Skrot = x.ARC_Skrot and i.ARC_ID <> x.ARC_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ARC_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE LEN(i.ARC_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_CzyKalkulowac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kalkulacja do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_CzyCechaTypuAlergen IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy cecha typu alergen ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_CzywartoscProcentowa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy wartość w procentach ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_CzyPrezentowacNaLiscieDokumentow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pokazywać na liście dokumentów? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_CzyPrezentowacNaWydrukach IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy prezentować na wydrukach ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_NumerZewnetrzny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer zewnętrzny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_JM IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Jednostka miary do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'ARC_ArtykulyCechy' 

END 

DECLARE 
    @ARC_ID smallint, 
    @ARC_Nr smallint, 
    @ARC_Skrot nchar(10), 
    @ARC_Nazwa nvarchar(50), 
    @ARC_CzyKalkulowac bit, 
    @ARC_CzyCechaTypuAlergen bit, 
    @ARC_CzywartoscProcentowa bit, 
    @ARC_CzyPrezentowacNaLiscieDokumentow bit, 
    @ARC_CzyPrezentowacNaWydrukach bit, 
    @ARC_NumerZewnetrzny int, 
    @ARC_JM nchar(10) 

DECLARE 
    @ARC_ID_old smallint, 
    @ARC_Nr_old smallint, 
    @ARC_Skrot_old nchar(10), 
    @ARC_Nazwa_old nvarchar(50), 
    @ARC_CzyKalkulowac_old bit, 
    @ARC_CzyCechaTypuAlergen_old bit, 
    @ARC_CzywartoscProcentowa_old bit, 
    @ARC_CzyPrezentowacNaLiscieDokumentow_old bit, 
    @ARC_CzyPrezentowacNaWydrukach_old bit, 
    @ARC_NumerZewnetrzny_old int, 
    @ARC_JM_old nchar(10) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ARC_ID, 
    ARC_Nr, 
    ARC_Skrot, 
    ARC_Nazwa, 
    ARC_CzyKalkulowac, 
    ARC_CzyCechaTypuAlergen, 
    ARC_CzywartoscProcentowa, 
    ARC_CzyPrezentowacNaLiscieDokumentow, 
    ARC_CzyPrezentowacNaWydrukach, 
    ARC_NumerZewnetrzny, 
    ARC_JM FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ARC_ID, 
       @ARC_Nr, 
       @ARC_Skrot, 
       @ARC_Nazwa, 
       @ARC_CzyKalkulowac, 
       @ARC_CzyCechaTypuAlergen, 
       @ARC_CzywartoscProcentowa, 
       @ARC_CzyPrezentowacNaLiscieDokumentow, 
       @ARC_CzyPrezentowacNaWydrukach, 
       @ARC_NumerZewnetrzny, 
       @ARC_JM 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ARC_ID_old = ARC_ID , 
            @ARC_Nr_old = ARC_Nr , 
            @ARC_Skrot_old = ARC_Skrot , 
            @ARC_Nazwa_old = ARC_Nazwa , 
            @ARC_CzyKalkulowac_old = ARC_CzyKalkulowac , 
            @ARC_CzyCechaTypuAlergen_old = ARC_CzyCechaTypuAlergen , 
            @ARC_CzywartoscProcentowa_old = ARC_CzywartoscProcentowa , 
            @ARC_CzyPrezentowacNaLiscieDokumentow_old = ARC_CzyPrezentowacNaLiscieDokumentow , 
            @ARC_CzyPrezentowacNaWydrukach_old = ARC_CzyPrezentowacNaWydrukach , 
            @ARC_NumerZewnetrzny_old = ARC_NumerZewnetrzny , 
            @ARC_JM_old = ARC_JM  
        FROM ARC_ArtykulyCechy
        WHERE ARC_ID = @ARC_ID

        if (
            @ARC_ID <> @ARC_ID_old or 
            @ARC_Nr <> @ARC_Nr_old or 
            @ARC_Skrot <> @ARC_Skrot_old or 
            @ARC_Nazwa <> @ARC_Nazwa_old or 
            @ARC_CzyKalkulowac <> @ARC_CzyKalkulowac_old or 
            @ARC_CzyCechaTypuAlergen <> @ARC_CzyCechaTypuAlergen_old or 
            @ARC_CzywartoscProcentowa <> @ARC_CzywartoscProcentowa_old or 
            @ARC_CzyPrezentowacNaLiscieDokumentow <> @ARC_CzyPrezentowacNaLiscieDokumentow_old or 
            @ARC_CzyPrezentowacNaWydrukach <> @ARC_CzyPrezentowacNaWydrukach_old or 
            @ARC_NumerZewnetrzny <> @ARC_NumerZewnetrzny_old or 
            @ARC_JM <> @ARC_JM_old 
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
    UPDATE ARC_ArtykulyCechy with (ROWLOCK) SET 
       ARC_ID = @ARC_ID, 
       ARC_Nr = @ARC_Nr, 
       ARC_Skrot = @ARC_Skrot, 
       ARC_Nazwa = @ARC_Nazwa, 
       ARC_CzyKalkulowac = @ARC_CzyKalkulowac, 
       ARC_CzyCechaTypuAlergen = @ARC_CzyCechaTypuAlergen, 
       ARC_CzywartoscProcentowa = @ARC_CzywartoscProcentowa, 
       ARC_CzyPrezentowacNaLiscieDokumentow = @ARC_CzyPrezentowacNaLiscieDokumentow, 
       ARC_CzyPrezentowacNaWydrukach = @ARC_CzyPrezentowacNaWydrukach, 
       ARC_NumerZewnetrzny = @ARC_NumerZewnetrzny, 
       ARC_JM = @ARC_JM 
    WHERE ARC_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ARC_ID FROM DELETED) ELSE @ARC_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ARC_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ARC_ID,
            @LOG_Tabela = 'ARC_ArtykulyCechy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ARC_ArtykulyCechy'

END
";
            // The caller receives the object and is responsible for creating it in the database.
            return dbObj;
        }
    }
}
