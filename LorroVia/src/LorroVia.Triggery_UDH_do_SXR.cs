/*
 * Each class here has one static CreateStoredObject method that fills a new
 * TortaDor.DBStoredObject with a trigger name, the TR type and the full CREATE TRIGGER text for
 * SQL Server. The classes share no state, so they can be called in any order. Three INSTEAD OF
 * triggers check incoming rows, refuse changes from a workstation that is not at the central site,
 * and then perform the insert, update or delete themselves before calling spTZM_ZapiszZmiane with
 * the table name. Three AFTER triggers only remove KMR_KomunikacjaRekordy rows that match the
 * changed rows. The checks are skipped when APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting.
 */
namespace LorroVia {
    
    
    /// <summary>
    /// Klasa w ktorej automatycznie generowany kod wyzwalacza UDH_UslugiDodatkoweHotel_Insert
    /// </summary>
    public  class AutoTrigger_UDH_UslugiDodatkoweHotel_Insert {
        
        public static TortaDor.DBStoredObject CreateStoredObject () {
            TortaDor.DBStoredObject newObject = new TortaDor.DBStoredObject () ;
            // The name must equal the one in the CREATE TRIGGER text below, or the stored object
            // and the created trigger will carry different names.
            newObject._Name = "AutoTrigger_UDH_UslugiDodatkoweHotel_Insert" ;
            // TR marks the object as a trigger, matching the CREATE TRIGGER statement in _Text.
            newObject._Typ = TortaDor.DBStoredObjectTypes.TR ;
            // For callers outside the three service applications, the trigger refuses the whole
            // statement if any row reuses an existing UDH_ID, has a null or zero-length UDH_Nazwa,
            // repeats a name already in the table, has no UDH_ARTID, or points UDH_ARTID or
            // UDH_FRBID at a missing ART_Artykuly or FRB_FormyRabatowania row. Each refusal raises
            // a severity 16 error, rolls back and returns, while a null UDH_FRBID passes. The
            // central-site check then reads the newest STA_Stanowiska row for HOST_NAME() and the
            // TAM_TabeleMetadane row for this table, and if either lookup finds nothing, the
            // defaults set earlier keep the check from firing.
            newObject._Text = @"
CREATE TRIGGER AutoTrigger_UDH_UslugiDodatkoweHotel_Insert
ON UDH_UslugiDodatkoweHotel
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UDH_UslugiDodatkoweHotel'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UDH_UslugiDodatkoweHotel'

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
    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i, UDH_UslugiDodatkoweHotel x WHERE i.UDH_ID = x.UDH_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa usługi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE LEN(i.UDH_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i, UDH_UslugiDodatkoweHotel x WHERE i.UDH_Nazwa = x.UDH_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDH_ID FROM INSERTED i WHERE i.UDH_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł powiązany z usługą.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UDH_ARTID FROM INSERTED i 
        WHERE UDH_ARTID IS NOT NULL AND UDH_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UDH_FRBID FROM INSERTED i 
        WHERE UDH_FRBID IS NOT NULL AND UDH_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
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
    WHERE TAM_TabelaNazwa = 'UDH_UslugiDodatkoweHotel' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UDH_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UDH_ID FROM #UDH_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UDH_UslugiDodatkoweHotel', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UDH_UslugiDodatkoweHotel with (ROWLOCK) (
       UDH_ID, 
       UDH_Nazwa, 
       UDH_ARTID, 
       UDH_CzyNaliczanieDobowe, 
       UDH_IloscMiejsc, 
       UDH_Parking, 
       UDH_CzyDostepneOnline, 
       UDH_FRBID, 
       UDH_WartoscMaksymalna ) 
    SELECT
       @ustalony_id, 
       UDH_Nazwa, 
       UDH_ARTID, 
       UDH_CzyNaliczanieDobowe, 
       UDH_IloscMiejsc, 
       UDH_Parking, 
       UDH_CzyDostepneOnline, 
       UDH_FRBID, 
       UDH_WartoscMaksymalna 
    FROM #UDH_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UDH_UslugiDodatkoweHotel'

END
" ;
            // The returned text inserts rows through a cursor over #UDH_Dodane, where ROW_NUMBER
            // gives every INSERTED row a distinct number to select it by. A UDH_ID that is null or
            // not above zero is replaced by the output of spPodajIDDlaTabeli, so 0 or -5 gets a
            // generated key while 57 is stored as 57. The inner INSERT does not re-run this
            // INSTEAD OF trigger, and spTZM_ZapiszZmiane runs once per statement, after the loop.
            return newObject;
        }
    }
    
    
    /// <summary>
    /// Klasa w ktorej automatycznie generowany kod wyzwalacza TUZ_TuryZywieniowe_Update
    /// </summary>
    public  class AutoTrigger_TUZ_TuryZywieniowe_Update {
        
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for TUZ_TuryZywieniowe, returning a new object on
        /// each call.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject () {
            TortaDor.DBStoredObject newObject = new TortaDor.DBStoredObject () ;
            newObject._Name = "AutoTrigger_TUZ_TuryZywieniowe_Update" ;
            newObject._Typ = TortaDor.DBStoredObjectTypes.TR ;
            // UPDATE(column) is true whenever the column appears in the SET list, even with an
            // unchanged value, so any SET of TUZ_ID is refused. A null TUZ_Nr, TUZ_Nazwa or
            // TUZ_IloscStolikow is refused on every update. The range, empty-name, uniqueness and
            // POS_Posilki checks run only when their column is set, so TUZ_Nr 0 fails, and TUZ_Nr
            // 3 fails if another TUZ_ID already holds 3. Because the table still has the old
            // values during an INSTEAD OF trigger, the per-row SELECT reads them straight from
            // TUZ_TuryZywieniowe for comparison.
            newObject._Text = @"
CREATE TRIGGER AutoTrigger_TUZ_TuryZywieniowe_Update
ON TUZ_TuryZywieniowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TUZ_TuryZywieniowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TUZ_TuryZywieniowe'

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
    IF UPDATE (TUZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TUZ_Nr)
    BEGIN
        IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i, TUZ_TuryZywieniowe x WHERE i.TUZ_Nr = x.TUZ_Nr and i.TUZ_ID <> x.TUZ_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TUZ_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE LEN(i.TUZ_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_IloscStolikow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość stolików do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TUZ_POSID)
    BEGIN
        IF EXISTS(SELECT i.TUZ_POSID FROM INSERTED i 
            WHERE TUZ_POSID IS NOT NULL AND TUZ_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'TUZ_TuryZywieniowe' 

END 

DECLARE 
    @TUZ_ID tinyint, 
    @TUZ_Nr tinyint, 
    @TUZ_Nazwa nvarchar(50), 
    @TUZ_POSID tinyint, 
    @TUZ_IloscStolikow tinyint, 
    @TUZ_GodzinaOd smallint, 
    @TUZ_GodzianDo smallint 

DECLARE 
    @TUZ_ID_old tinyint, 
    @TUZ_Nr_old tinyint, 
    @TUZ_Nazwa_old nvarchar(50), 
    @TUZ_POSID_old tinyint, 
    @TUZ_IloscStolikow_old tinyint, 
    @TUZ_GodzinaOd_old smallint, 
    @TUZ_GodzianDo_old smallint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TUZ_ID, 
    TUZ_Nr, 
    TUZ_Nazwa, 
    TUZ_POSID, 
    TUZ_IloscStolikow, 
    TUZ_GodzinaOd, 
    TUZ_GodzianDo FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TUZ_ID, 
       @TUZ_Nr, 
       @TUZ_Nazwa, 
       @TUZ_POSID, 
       @TUZ_IloscStolikow, 
       @TUZ_GodzinaOd, 
       @TUZ_GodzianDo 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TUZ_ID_old = TUZ_ID , 
            @TUZ_Nr_old = TUZ_Nr , 
            @TUZ_Nazwa_old = TUZ_Nazwa , 
            @TUZ_POSID_old = TUZ_POSID , 
            @TUZ_IloscStolikow_old = TUZ_IloscStolikow , 
            @TUZ_GodzinaOd_old = TUZ_GodzinaOd , 
            @TUZ_GodzianDo_old = TUZ_GodzianDo  
        FROM TUZ_TuryZywieniowe
        WHERE TUZ_ID = @TUZ_ID

        if (
            @TUZ_ID <> @TUZ_ID_old or 
            @TUZ_Nr <> @TUZ_Nr_old or 
            @TUZ_Nazwa <> @TUZ_Nazwa_old or 
            (@TUZ_POSID <> @TUZ_POSID_old or (@TUZ_POSID is null and @TUZ_POSID_old is not null) or (@TUZ_POSID is not null and @TUZ_POSID_old is null)) or 
            @TUZ_IloscStolikow <> @TUZ_IloscStolikow_old or 
            (@TUZ_GodzinaOd <> @TUZ_GodzinaOd_old or (@TUZ_GodzinaOd is null and @TUZ_GodzinaOd_old is not null) or (@TUZ_GodzinaOd is not null and @TUZ_GodzinaOd_old is null)) or 
            (@TUZ_GodzianDo <> @TUZ_GodzianDo_old or (@TUZ_GodzianDo is null and @TUZ_GodzianDo_old is not null) or (@TUZ_GodzianDo is not null and @TUZ_GodzianDo_old is null)) 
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
    UPDATE TUZ_TuryZywieniowe with (ROWLOCK) SET 
       TUZ_ID = @TUZ_ID, 
       TUZ_Nr = @TUZ_Nr, 
       TUZ_Nazwa = @TUZ_Nazwa, 
       TUZ_POSID = @TUZ_POSID, 
       TUZ_IloscStolikow = @TUZ_IloscStolikow, 
       TUZ_GodzinaOd = @TUZ_GodzinaOd, 
       TUZ_GodzianDo = @TUZ_GodzianDo 
    WHERE TUZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TUZ_ID FROM DELETED) ELSE @TUZ_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @TUZ_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @TUZ_ID,
            @LOG_Tabela = 'TUZ_TuryZywieniowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TUZ_TuryZywieniowe'

END
" ;
            // In the cursor loop, @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 once any
            // column differs. The nullable columns get extra IS NULL tests because <> with a NULL
            // yields unknown, so GodzinaOd going from NULL to 480 still counts as a change. The
            // flag is never reset, so after one changed row every later row is checked against the
            // central-site rule. Each row is located by the DELETED key when exactly one row was
            // updated, otherwise by the cursor's TUZ_ID. The log text joins TUZ_Nazwa, which the
            // checks keep non-null for logged callers.
            return newObject;
        }
    }
    
    
    /// <summary>
    /// Klasa w ktorej automatycznie generowany kod wyzwalacza TRA_Trasy_Update_Komunikacja
    /// </summary>
    public  class AutoTrigger_TRA_Trasy_Update_Komunikacja {
        
        /// <summary>
        /// Builds an AFTER UPDATE trigger on TRA_Trasy that has no APP_NAME test and no validation,
        /// so it runs the same for every application.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject () {
            TortaDor.DBStoredObject newObject = new TortaDor.DBStoredObject () ;
            newObject._Name = "AutoTrigger_TRA_Trasy_Update_Komunikacja" ;
            newObject._Typ = TortaDor.DBStoredObjectTypes.TR ;
            // The join deletes every KMR_KomunikacjaRekordy row tagged 'TRA' whose KMR_TabelaID
            // equals the TRA_ID of an updated row, so updating rows 4 and 9 removes only the
            // records stored for those two IDs. It matches on the new values in Inserted.
            newObject._Text = @"
CREATE TRIGGER AutoTrigger_TRA_Trasy_Update_Komunikacja 
    ON TRA_Trasy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TRA' AND KMR_TabelaID = TRA_ID

END
" ;
            return newObject;
        }
    }
    
    
    /// <summary>
    /// Klasa w ktorej automatycznie generowany kod wyzwalacza TEL_Telefony_Delete
    /// </summary>
    public  class AutoTrigger_TEL_Telefony_Delete {
        
        /// <summary>
        /// Builds the INSTEAD OF DELETE trigger for TEL_Telefony.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject () {
            TortaDor.DBStoredObject newObject = new TortaDor.DBStoredObject () ;
            newObject._Name = "AutoTrigger_TEL_Telefony_Delete" ;
            newObject._Typ = TortaDor.DBStoredObjectTypes.TR ;
            // No column checks run on delete. For callers outside the three service applications
            // only the central-site rule applies, with @runCzyBylaZmianaIstotnychPol fixed at 1,
            // and it refuses a non-central workstation under the same metadata and activity-date
            // conditions as the insert trigger. If the delete is allowed, rows are removed by
            // TEL_ID taken from DELETED; that inner DELETE does not fire this trigger again, and
            // spTZM_ZapiszZmiane runs once afterwards.
            newObject._Text = @"
CREATE TRIGGER AutoTrigger_TEL_Telefony_Delete
ON TEL_Telefony
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TEL_Telefony'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TEL_Telefony'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'TEL_Telefony' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM TEL_Telefony WHERE TEL_ID IN (SELECT d.TEL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'TEL_Telefony'

END
" ;
            return newObject;
        }
    }
    
    
    /// <summary>
    /// Klasa w ktorej automatycznie generowany kod wyzwalacza SXR_SspXFrb_Update_Komunikacja
    /// </summary>
    public  class AutoTrigger_SXR_SspXFrb_Update_Komunikacja {
        
        /// <summary>
        /// Builds the AFTER UPDATE trigger on SXR_SspXFrb, with the same shape as the TRA_Trasy one
        /// but keyed by 'SXR' and SXR_ID.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject () {
            TortaDor.DBStoredObject newObject = new TortaDor.DBStoredObject () ;
            newObject._Name = "AutoTrigger_SXR_SspXFrb_Update_Komunikacja" ;
            newObject._Typ = TortaDor.DBStoredObjectTypes.TR ;
            // Records are matched by both the literal table tag and the row ID. Without the tag
            // condition, records of other tables that share the same numeric ID would also be
            // deleted.
            newObject._Text = @"
CREATE TRIGGER AutoTrigger_SXR_SspXFrb_Update_Komunikacja 
    ON SXR_SspXFrb AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXR' AND KMR_TabelaID = SXR_ID

END
" ;
            return newObject;
        }
    }
    
    
    /// <summary>
    /// Klasa w ktorej automatycznie generowany kod wyzwalacza SXR_SspXFrb_Insert_Komunikacja
    /// </summary>
    public  class AutoTrigger_SXR_SspXFrb_Insert_Komunikacja {
        
        /// <summary>
        /// Builds the AFTER INSERT counterpart for SXR_SspXFrb, so inserted and updated SXR rows
        /// both clear their KMR_KomunikacjaRekordy records.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject () {
            TortaDor.DBStoredObject newObject = new TortaDor.DBStoredObject () ;
            newObject._Name = "AutoTrigger_SXR_SspXFrb_Insert_Komunikacja" ;
            newObject._Typ = TortaDor.DBStoredObjectTypes.TR ;
            // The deletion matches on the new SXR_ID, so any record already stored under the 'SXR'
            // tag and that ID is removed when a row with that ID is inserted.
            newObject._Text = @"CREATE TRIGGER AutoTrigger_SXR_SspXFrb_Insert_Komunikacja 
    ON SXR_SspXFrb AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXR' AND KMR_TabelaID = SXR_ID

END
" ;
            return newObject;
        }
    }
}
