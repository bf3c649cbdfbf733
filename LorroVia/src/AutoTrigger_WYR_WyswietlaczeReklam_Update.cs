/*
 * Defines an INSTEAD OF UPDATE trigger on WYR_WyswietlaczeReklam, packaged as a TR stored object
 * that CreateStoredObject returns without running. The trigger validates the new values and reads
 * workstation and table metadata. It then walks INSERTED with a cursor, applies each row itself
 * and logs it. Validation, the per-row veto and logging happen only when APP_NAME() is none of the
 * three listed names. For those three names, only the row updates and the final spTZM_ZapiszZmiane
 * call run.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_WYR_WyswietlaczeReklam_Update
    {
        /// <summary>
        /// Each failed check raises a severity 16 error and rolls back before any row is written.
        /// The checks are: WYR_ID in the SET list; a NULL WYR_Skrot, WYR_Nazwa, WYR_KatalogReklam,
        /// WYR_KatalogFilmow or WYR_CzyWyciszony; and, only when that column is in the SET list, a
        /// WYR_Skrot or WYR_Nazwa with LEN 0 or a WYR_Skrot already held by another WYR_ID. LEN
        /// ignores trailing spaces, so an all-space value counts as empty. The duplicate test
        /// compares against the values stored before this update.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            // The flags start as central 1, two-way 1, changed 0, undeletable 0 and send 1. The
            // newest workstation row matched on HOST_NAME() and the TAM_TabeleMetadane row for
            // this table then overwrite them. Without a matching row a flag keeps its preset, and
            // a central flag of 1 alone blocks the veto.
            obj._Name = "AutoTrigger_WYR_WyswietlaczeReklam_Update";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // For each INSERTED row, the loop reads the stored row with the same WYR_ID and sets
            // the changed flag if any of the six columns differs. The flag is never reset, so
            // every later row also counts as changed. The veto fires for central 0, two-way 0,
            // undeletable 0, changed 1, send 1 and last activity before now plus 11 months. The
            // UPDATE targets the DELETED ID when exactly one row is updated. Example: an exempt
            // caller changing ID 5 to 7 updates row 5 and sets its ID to 7. With several rows it
            // targets the new WYR_ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_WYR_WyswietlaczeReklam_Update
ON WYR_WyswietlaczeReklam
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WYR_WyswietlaczeReklam'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WYR_WyswietlaczeReklam'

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
    IF UPDATE (WYR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYR_ID FROM INSERTED i WHERE i.WYR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WYR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.WYR_ID from inserted i where len(i.WYR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.WYR_ID FROM INSERTED i, WYR_WyswietlaczeReklam x WHERE i.WYR_Skrot = x.WYR_Skrot and i.WYR_ID <> x.WYR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.WYR_ID FROM INSERTED i WHERE i.WYR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WYR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.WYR_ID FROM INSERTED i WHERE LEN(i.WYR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.WYR_ID FROM INSERTED i WHERE i.WYR_KatalogReklam IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Katalog reklam (obrazów) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYR_ID FROM INSERTED i WHERE i.WYR_KatalogFilmow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Katalog reklam (filmów) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYR_ID FROM INSERTED i WHERE i.WYR_CzyWyciszony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wyciszony do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'WYR_WyswietlaczeReklam' 

END 

DECLARE 
    @WYR_ID int, 
    @WYR_Skrot nchar(10), 
    @WYR_Nazwa nvarchar(50), 
    @WYR_KatalogReklam nvarchar(200), 
    @WYR_KatalogFilmow nvarchar(200), 
    @WYR_CzyWyciszony bit 

DECLARE 
    @WYR_ID_old int, 
    @WYR_Skrot_old nchar(10), 
    @WYR_Nazwa_old nvarchar(50), 
    @WYR_KatalogReklam_old nvarchar(200), 
    @WYR_KatalogFilmow_old nvarchar(200), 
    @WYR_CzyWyciszony_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    WYR_ID, 
    WYR_Skrot, 
    WYR_Nazwa, 
    WYR_KatalogReklam, 
    WYR_KatalogFilmow, 
    WYR_CzyWyciszony FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @WYR_ID, 
       @WYR_Skrot, 
       @WYR_Nazwa, 
       @WYR_KatalogReklam, 
       @WYR_KatalogFilmow, 
       @WYR_CzyWyciszony 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @WYR_ID_old = WYR_ID , 
            @WYR_Skrot_old = WYR_Skrot , 
            @WYR_Nazwa_old = WYR_Nazwa , 
            @WYR_KatalogReklam_old = WYR_KatalogReklam , 
            @WYR_KatalogFilmow_old = WYR_KatalogFilmow , 
            @WYR_CzyWyciszony_old = WYR_CzyWyciszony  
        FROM WYR_WyswietlaczeReklam
        WHERE WYR_ID = @WYR_ID

        if (
            @WYR_ID <> @WYR_ID_old or 
            @WYR_Skrot <> @WYR_Skrot_old or 
            @WYR_Nazwa <> @WYR_Nazwa_old or 
            @WYR_KatalogReklam <> @WYR_KatalogReklam_old or 
            @WYR_KatalogFilmow <> @WYR_KatalogFilmow_old or 
            @WYR_CzyWyciszony <> @WYR_CzyWyciszony_old 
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
    UPDATE WYR_WyswietlaczeReklam with (ROWLOCK) SET 
       WYR_ID = @WYR_ID, 
       WYR_Skrot = @WYR_Skrot, 
       WYR_Nazwa = @WYR_Nazwa, 
       WYR_KatalogReklam = @WYR_KatalogReklam, 
       WYR_KatalogFilmow = @WYR_KatalogFilmow, 
       WYR_CzyWyciszony = @WYR_CzyWyciszony 
    WHERE WYR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT WYR_ID FROM DELETED) ELSE @WYR_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @WYR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @WYR_ID,
            @LOG_Tabela = 'WYR_WyswietlaczeReklam',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'WYR_WyswietlaczeReklam'

END
";
            // A veto on a later cursor row issues ROLLBACK TRAN, which also undoes the rows
            // already updated for earlier rows. Each log entry uses the new WYR_Nazwa and WYR_ID,
            // the matched operator and workstation, and LOTID and LOPID 1. spTZM_ZapiszZmiane runs
            // once, after the loop.
            return obj;
        }
    }
}
