// AutoTrigger_KXA_KatXArt_Update
namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory and keeps no fields, so each call is independent. The SQL it
    /// builds replaces every UPDATE on KXA_KatXArt. The trigger checks INSERTED, then writes each
    /// row back with its own UPDATE, so no change reaches the table except through that cursor
    /// loop. Any RAISERROR path rolls back the whole statement's transaction. The old values for a
    /// cursor row are read by the INSERTED row's KXA_ID. Key updates are refused for checked
    /// sessions, so that ID is the row about to be overwritten.
    /// </summary>
    public class AutoTrigger_KXA_KatXArt_Update
    {
        /// <summary>
        /// Builds and returns the descriptor for the INSTEAD OF UPDATE trigger. In the text, a
        /// session whose APP_NAME() is not one of the three listed names goes through the checks in
        /// order: KXA_ID in SET, then a null KATID, ARTID or any of the four Gdy flags, then
        /// references. Such a session then reads the station flags for HOST_NAME(), taking the row
        /// with the latest STA_DataOstatniejAktywnosci, and this table's TAM_TabeleMetadane flags.
        /// For the three listed names, every check and lookup is skipped, and rows are written back
        /// as given.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The default value is replaced on the next line, so the method never returns null.
            TortaDor.DBStoredObject DBStoredObjectRet = default(TortaDor.DBStoredObject);
            // A new descriptor is made on each call, so a change one caller makes to its fields
            // does not reach another caller's object.
            DBStoredObjectRet = new TortaDor.DBStoredObject();
            // _Name holds the same string as the name after CREATE TRIGGER in the text, so a
            // rename has to change both to keep them matching.
            DBStoredObjectRet._Name = "AutoTrigger_KXA_KatXArt_Update";
            // _Typ gets DBStoredObjectTypes.TR, the same value that every factory in these files
            // sets.
            DBStoredObjectRet._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The IF UPDATE checks fire on any column listed in SET, even when its value is the
            // same, so callers must not include KXA_ID. Reference checks on KATID, ARTID and CTLID
            // run only when that column is in SET. The head-office rule applies only while the
            // station's last activity is earlier than 11 months after now, and a missing activity
            // date counts as now. The stored row is read again for each cursor row. A change to or
            // from NULL also counts as a change. @runCzyBylaZmianaIstotnychPol is never reset, so
            // after one changed row, every later row in the batch is treated as changed. Every
            // column is written back from INSERTED, so whatever the caller's SET list held is
            // kept. The change log runs once, after the cursor.
            DBStoredObjectRet._Text = @"
CREATE TRIGGER AutoTrigger_KXA_KatXArt_Update
ON KXA_KatXArt
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXA_KatXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXA_KatXArt'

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
    IF UPDATE (KXA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kategoria atykułu sprzedanego do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł dobonowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_GdyNaWynos IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Gdy na wynos do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_GdyLokalnie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Gdy lokalnie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_GdyPizzaPodzielona IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Gdy podzielona pizza do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_GdyPizzaCala IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Gdy cała pizza do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KXA_KATID)
    BEGIN
        IF EXISTS(SELECT i.KXA_KATID FROM INSERTED i 
            WHERE KXA_KATID IS NOT NULL AND KXA_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXA_ARTID)
    BEGIN
        IF EXISTS(SELECT i.KXA_ARTID FROM INSERTED i 
            WHERE KXA_ARTID IS NOT NULL AND KXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXA_CTLID)
    BEGIN
        IF EXISTS(SELECT i.KXA_CTLID FROM INSERTED i 
            WHERE KXA_CTLID IS NOT NULL AND KXA_CTLID NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'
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
    WHERE TAM_TabelaNazwa = 'KXA_KatXArt' 

END 

DECLARE 
    @KXA_ID int, 
    @KXA_KATID int, 
    @KXA_ARTID int, 
    @KXA_CTLID int, 
    @KXA_GdyNaWynos bit, 
    @KXA_GdyLokalnie bit, 
    @KXA_GdyPizzaPodzielona bit, 
    @KXA_GdyPizzaCala bit 

DECLARE 
    @KXA_ID_old int, 
    @KXA_KATID_old int, 
    @KXA_ARTID_old int, 
    @KXA_CTLID_old int, 
    @KXA_GdyNaWynos_old bit, 
    @KXA_GdyLokalnie_old bit, 
    @KXA_GdyPizzaPodzielona_old bit, 
    @KXA_GdyPizzaCala_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KXA_ID, 
    KXA_KATID, 
    KXA_ARTID, 
    KXA_CTLID, 
    KXA_GdyNaWynos, 
    KXA_GdyLokalnie, 
    KXA_GdyPizzaPodzielona, 
    KXA_GdyPizzaCala FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KXA_ID, 
       @KXA_KATID, 
       @KXA_ARTID, 
       @KXA_CTLID, 
       @KXA_GdyNaWynos, 
       @KXA_GdyLokalnie, 
       @KXA_GdyPizzaPodzielona, 
       @KXA_GdyPizzaCala 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KXA_ID_old = KXA_ID , 
            @KXA_KATID_old = KXA_KATID , 
            @KXA_ARTID_old = KXA_ARTID , 
            @KXA_CTLID_old = KXA_CTLID , 
            @KXA_GdyNaWynos_old = KXA_GdyNaWynos , 
            @KXA_GdyLokalnie_old = KXA_GdyLokalnie , 
            @KXA_GdyPizzaPodzielona_old = KXA_GdyPizzaPodzielona , 
            @KXA_GdyPizzaCala_old = KXA_GdyPizzaCala  
        FROM KXA_KatXArt
        WHERE KXA_ID = @KXA_ID

        if (
            @KXA_ID <> @KXA_ID_old or 
            @KXA_KATID <> @KXA_KATID_old or 
            @KXA_ARTID <> @KXA_ARTID_old or 
            (@KXA_CTLID <> @KXA_CTLID_old or (@KXA_CTLID is null and @KXA_CTLID_old is not null) or (@KXA_CTLID is not null and @KXA_CTLID_old is null)) or 
            @KXA_GdyNaWynos <> @KXA_GdyNaWynos_old or 
            @KXA_GdyLokalnie <> @KXA_GdyLokalnie_old or 
            @KXA_GdyPizzaPodzielona <> @KXA_GdyPizzaPodzielona_old or 
            @KXA_GdyPizzaCala <> @KXA_GdyPizzaCala_old 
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
    UPDATE KXA_KatXArt with (ROWLOCK) SET 
       KXA_ID = @KXA_ID, 
       KXA_KATID = @KXA_KATID, 
       KXA_ARTID = @KXA_ARTID, 
       KXA_CTLID = @KXA_CTLID, 
       KXA_GdyNaWynos = @KXA_GdyNaWynos, 
       KXA_GdyLokalnie = @KXA_GdyLokalnie, 
       KXA_GdyPizzaPodzielona = @KXA_GdyPizzaPodzielona, 
       KXA_GdyPizzaCala = @KXA_GdyPizzaCala 
    WHERE KXA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KXA_ID FROM DELETED) ELSE @KXA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KXA_KatXArt'

END
";
            // If no STA_Stanowiska row matches HOST_NAME(), the flags keep their opening values,
            // and @runCzyCentrala = 1 keeps the head-office rule from firing. A missing
            // TAM_TabeleMetadane row likewise leaves @runCzyWysylkaDwukierunkowa at 1. Example: a
            // station with VSSP_CzyCentrala 0, metadata flags 0, 0 and 1 and a recent activity
            // date changes KXA_ARTID from 5 to 7. It gets the error, and the statement rolls back.
            // In the write-back, when DELETED holds exactly one row, its KXA_ID picks the target.
            // With more rows, each row is matched by its own INSERTED KXA_ID.
            return DBStoredObjectRet;
        }
    }
}
