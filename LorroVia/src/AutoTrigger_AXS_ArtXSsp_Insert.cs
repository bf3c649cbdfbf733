/*
 * Describes, as a stored-object descriptor, an INSTEAD OF INSERT trigger on AXS_ArtXSsp that
 * checks new rows and then writes them itself. CreateStoredObject fills the descriptor's name, TR
 * type and CREATE TRIGGER text and returns it. Inside the trigger the checks come first, and the
 * first failure stops everything. Rows are then inserted one at a time with a settled ID.
 * dbo.spTZM_ZapiszZmiane runs once with the table name after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// When APP_NAME() is not one of three listed names, the trigger first rejects any AXS_ID
    /// already in the table. It then rejects a null AXS_ARTID, AXS_SSPID, AXS_Numer,
    /// AXS_NumerKlawisza or AXS_PoziomMenu. Next it rejects an ARTID absent from ART_Artykuly or an
    /// SSPID absent from SSP_StanowiskaSprzedazy. Each failure raises a severity 16 error, rolls
    /// back the transaction and returns.
    /// </summary>
    public class AutoTrigger_AXS_ArtXSsp_Insert
    {
        /// <summary>
        /// After those checks, station and table flags decide a central-only rule. Values come from
        /// the most recently active STA_Stanowiska row for HOST_NAME() and from the
        /// TAM_TabeleMetadane row for AXS_ArtXSsp; if either row is missing, its default leaves the
        /// insert allowed. For example, take a non-central station whose TAM row has two-way and
        /// non-deletable at 0 and sending at 1. It is blocked when its activity date is earlier
        /// than 11 months from now, and a null date counts as GETDATE().
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new descriptor is created on each call, so callers never share one instance.
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            // Must equal the name used in the CREATE TRIGGER text.
            result._Name = "AutoTrigger_AXS_ArtXSsp_Insert";
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // INSTEAD OF INSERT, so only the six columns listed in the trigger's INSERT are
            // stored. New AXS_ columns must be added there too.
            result._Text = @"
CREATE TRIGGER AutoTrigger_AXS_ArtXSsp_Insert
ON AXS_ArtXSsp
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXS_ArtXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXS_ArtXSsp'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i, AXS_ArtXSsp x WHERE i.AXS_ID = x.AXS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXS_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXS_SSPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_Numer IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXS_Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_NumerKlawisza IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXS_NumerKlawisza.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXS_ID FROM INSERTED i WHERE i.AXS_PoziomMenu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXS_PoziomMenu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXS_ARTID FROM INSERTED i 
        WHERE AXS_ARTID IS NOT NULL AND AXS_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXS_SSPID FROM INSERTED i 
        WHERE AXS_SSPID IS NOT NULL AND AXS_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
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
    WHERE TAM_TabelaNazwa = 'AXS_ArtXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXS_ID FROM #AXS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXS_ArtXSsp', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXS_ArtXSsp with (ROWLOCK) (
       AXS_ID, 
       AXS_ARTID, 
       AXS_SSPID, 
       AXS_Numer, 
       AXS_NumerKlawisza, 
       AXS_PoziomMenu ) 
    SELECT
       @ustalony_id, 
       AXS_ARTID, 
       AXS_SSPID, 
       AXS_Numer, 
       AXS_NumerKlawisza, 
       AXS_PoziomMenu 
    FROM #AXS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXS_ArtXSsp'

END
";

            // The insert phase of the returned text runs for all callers, even those that skip the
            // checks. Each INSERTED row gets an arbitrary row number in a temp table and is
            // inserted alone by that number. An AXS_ID of null, 0 or below takes the output of
            // spPodajIDDlaTabeli; a positive ID is kept, e.g. IDs (NULL, 12, -1) become (returned,
            // 12, returned).
            return result;
        }
    }
}
