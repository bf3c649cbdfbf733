/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on AXR_ArtXRoz as a DBStoredObject
 * holding the CREATE TRIGGER script. Outside the three names checked against APP_NAME(), the
 * script refuses any statement that names AXR_ID in its SET list or leaves AXR_ARTID, AXR_ROZID,
 * AXR_Ilosc or AXR_CzyPlatny NULL. It also refuses any statement that sets AXR_ARTID or AXR_ROZID
 * to an ID missing from ART_Artykuly or ROZ_RodzajeZasobow. It then reads the workstation and
 * metadata flags and walks INSERTED with a cursor, comparing and rewriting one row at a time.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static factory below is its only member.
    /// </summary>
    public class AutoTrigger_AXR_ArtXRoz_Update
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            // Equals the trigger name in the CREATE TRIGGER statement inside _Text.
            obj._Name = "AutoTrigger_AXR_ArtXRoz_Update";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The reference checks run only when their column is in the SET list, so an update of
            // AXR_Ilosc alone does not recheck ART_Artykuly or ROZ_RodzajeZasobow. For each row,
            // the old values are read by AXR_ID and compared with <>. AXR_Ilosc is decimal(9,3),
            // so 2.5 and 2.500 compare equal, while flipping AXR_CzyPlatny from 0 to 1 sets the
            // change flag. The block then needs VSSP_CzyCentrala 0, TAM_CzyWysylkaDwukierunkowa 0,
            // TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1. When either source row is
            // missing, the defaults keep it from firing.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_AXR_ArtXRoz_Update
ON AXR_ArtXRoz
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXR_ArtXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXR_ArtXRoz'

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
    IF UPDATE (AXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXR_ID FROM INSERTED i WHERE i.AXR_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł przypisany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXR_ID FROM INSERTED i WHERE i.AXR_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXR_ID FROM INSERTED i WHERE i.AXR_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość standardowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXR_ID FROM INSERTED i WHERE i.AXR_CzyPlatny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy płatny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (AXR_ARTID)
    BEGIN
        IF EXISTS(SELECT i.AXR_ARTID FROM INSERTED i 
            WHERE AXR_ARTID IS NOT NULL AND AXR_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (AXR_ROZID)
    BEGIN
        IF EXISTS(SELECT i.AXR_ROZID FROM INSERTED i 
            WHERE AXR_ROZID IS NOT NULL AND AXR_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'AXR_ArtXRoz' 

END 

DECLARE 
    @AXR_ID int, 
    @AXR_ARTID int, 
    @AXR_ROZID int, 
    @AXR_Ilosc decimal(9, 3), 
    @AXR_CzyPlatny bit 

DECLARE 
    @AXR_ID_old int, 
    @AXR_ARTID_old int, 
    @AXR_ROZID_old int, 
    @AXR_Ilosc_old decimal(9, 3), 
    @AXR_CzyPlatny_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AXR_ID, 
    AXR_ARTID, 
    AXR_ROZID, 
    AXR_Ilosc, 
    AXR_CzyPlatny FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AXR_ID, 
       @AXR_ARTID, 
       @AXR_ROZID, 
       @AXR_Ilosc, 
       @AXR_CzyPlatny 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AXR_ID_old = AXR_ID , 
            @AXR_ARTID_old = AXR_ARTID , 
            @AXR_ROZID_old = AXR_ROZID , 
            @AXR_Ilosc_old = AXR_Ilosc , 
            @AXR_CzyPlatny_old = AXR_CzyPlatny  
        FROM AXR_ArtXRoz
        WHERE AXR_ID = @AXR_ID

        if (
            @AXR_ID <> @AXR_ID_old or 
            @AXR_ARTID <> @AXR_ARTID_old or 
            @AXR_ROZID <> @AXR_ROZID_old or 
            @AXR_Ilosc <> @AXR_Ilosc_old or 
            @AXR_CzyPlatny <> @AXR_CzyPlatny_old 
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
    UPDATE AXR_ArtXRoz with (ROWLOCK) SET 
       AXR_ID = @AXR_ID, 
       AXR_ARTID = @AXR_ARTID, 
       AXR_ROZID = @AXR_ROZID, 
       AXR_Ilosc = @AXR_Ilosc, 
       AXR_CzyPlatny = @AXR_CzyPlatny 
    WHERE AXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AXR_ID FROM DELETED) ELSE @AXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AXR_ArtXRoz'

END
";
            // The script's final UPDATE locates the row by DELETED's AXR_ID when the statement
            // touched exactly one row, and by the new AXR_ID otherwise; the two are equal whenever
            // the key check above ran. A rejection inside the loop also rolls back rows rewritten
            // in earlier iterations. dbo.spTZM_ZapiszZmiane runs once, after every row is written.
            // The returned object carries the script only as text, and nothing in this method
            // executes it.
            return obj;
        }
    }
}
