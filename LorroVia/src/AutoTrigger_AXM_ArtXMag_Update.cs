/*
 * Provides the script of an INSTEAD OF UPDATE trigger on AXM_ArtXMag, so the caller's UPDATE is
 * replaced by the trigger's own per-row writes. For non-service sessions, the whole INSERTED set
 * is checked first, and the workstation and table metadata flags are loaded once. A cursor over
 * INSERTED then compares each row with its stored version, applies the head-office rule to that
 * row and updates it. spTZM_ZapiszZmiane runs once at the end.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXM_ArtXMag_Update
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_AXM_ArtXMag_Update";
            dbso._Typ = DBStoredObjectTypes.TR;
            // Key protection uses UPDATE(AXM_ID), which is true whenever AXM_ID appears in the SET
            // list, even with an unchanged value. The NULL checks on AXM_ARTID, AXM_MAGID and
            // AXM_CzyDoBiezacejKontroliStanow look at every INSERTED row. The ART_Artykuly and
            // MAG_Magazyny existence checks run only when their column is in the SET list. All of
            // these checks, and the head-office rule in the loop, are skipped for the three listed
            // application names. Each failure raises a severity-16 error, rolls back and returns.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_AXM_ArtXMag_Update
ON AXM_ArtXMag
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXM_ArtXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXM_ArtXMag'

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
    IF UPDATE (AXM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i WHERE i.AXM_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Towar do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i WHERE i.AXM_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i WHERE i.AXM_CzyDoBiezacejKontroliStanow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy używany ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (AXM_ARTID)
    BEGIN
        IF EXISTS(SELECT i.AXM_ARTID FROM INSERTED i 
            WHERE AXM_ARTID IS NOT NULL AND AXM_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (AXM_MAGID)
    BEGIN
        IF EXISTS(SELECT i.AXM_MAGID FROM INSERTED i 
            WHERE AXM_MAGID IS NOT NULL AND AXM_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'AXM_ArtXMag' 

END 

DECLARE 
    @AXM_ID int, 
    @AXM_ARTID int, 
    @AXM_MAGID int, 
    @AXM_CzyDoBiezacejKontroliStanow bit 

DECLARE 
    @AXM_ID_old int, 
    @AXM_ARTID_old int, 
    @AXM_MAGID_old int, 
    @AXM_CzyDoBiezacejKontroliStanow_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AXM_ID, 
    AXM_ARTID, 
    AXM_MAGID, 
    AXM_CzyDoBiezacejKontroliStanow FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AXM_ID, 
       @AXM_ARTID, 
       @AXM_MAGID, 
       @AXM_CzyDoBiezacejKontroliStanow 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AXM_ID_old = AXM_ID , 
            @AXM_ARTID_old = AXM_ARTID , 
            @AXM_MAGID_old = AXM_MAGID , 
            @AXM_CzyDoBiezacejKontroliStanow_old = AXM_CzyDoBiezacejKontroliStanow  
        FROM AXM_ArtXMag
        WHERE AXM_ID = @AXM_ID

        if (
            @AXM_ID <> @AXM_ID_old or 
            @AXM_ARTID <> @AXM_ARTID_old or 
            @AXM_MAGID <> @AXM_MAGID_old or 
            @AXM_CzyDoBiezacejKontroliStanow <> @AXM_CzyDoBiezacejKontroliStanow_old 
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
    UPDATE AXM_ArtXMag with (ROWLOCK) SET 
       AXM_ID = @AXM_ID, 
       AXM_ARTID = @AXM_ARTID, 
       AXM_MAGID = @AXM_MAGID, 
       AXM_CzyDoBiezacejKontroliStanow = @AXM_CzyDoBiezacejKontroliStanow 
    WHERE AXM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AXM_ID FROM DELETED) ELSE @AXM_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AXM_ArtXMag'

END
";

            return dbso;
        }

    }
}
