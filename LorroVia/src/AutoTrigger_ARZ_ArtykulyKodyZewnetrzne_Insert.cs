/*
 * Describes, as a stored-object descriptor, an INSTEAD OF INSERT trigger on
 * ARZ_ArtykulyKodyZewnetrzne that checks new rows and then writes them itself. CreateStoredObject
 * fills the descriptor's name, TR type and full CREATE TRIGGER text and returns it. Inside the
 * trigger the checks run first and stop at the first one that fails. Only after all of them pass
 * are the rows inserted one by one, each with a settled ID. dbo.spTZM_ZapiszZmiane is then called
 * once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The checks are skipped when APP_NAME() is one of three listed names. Otherwise they run in
    /// this order: an inserted ARZ_ID already in the table, then a null ARZ_ARTID, ARZ_KONID or
    /// ARZ_Kod, then an ARTID missing from ART_Artykuly or a KONID missing from KON_Kontrahenci.
    /// Each failure raises a severity 16 error, rolls back the transaction and returns before any
    /// row is written.
    /// </summary>
    public class AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Insert
    {
        /// <summary>
        /// The last check is a central-only rule. It reads the most recently active STA_Stanowiska
        /// row whose computer name equals HOST_NAME(), and the TAM_TabeleMetadane row for this
        /// table. It blocks the insert only when the station is not central, two-way sending and
        /// non-deletable are both 0, data sending is 1, and the activity date is earlier than 11
        /// months from now. If either row is missing, its preset default (central 1 or two-way 1)
        /// keeps the insert allowed.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            // Must equal the name in the CREATE TRIGGER text.
            result._Name = "AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Insert";
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // INSTEAD OF INSERT, so only ARZ_ID, ARTID, KONID, Zawartosc and Kod are stored.
            // ARZ_Zawartosc may be null; the other three data fields are required.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Insert
ON ARZ_ArtykulyKodyZewnetrzne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARZ_ArtykulyKodyZewnetrzne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARZ_ArtykulyKodyZewnetrzne'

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
    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i, ARZ_ArtykulyKodyZewnetrzne x WHERE i.ARZ_ID = x.ARZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i WHERE i.ARZ_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARZ_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i WHERE i.ARZ_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARZ_KONID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARZ_ID FROM INSERTED i WHERE i.ARZ_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARZ_Kod.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ARZ_ARTID FROM INSERTED i 
        WHERE ARZ_ARTID IS NOT NULL AND ARZ_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ARZ_KONID FROM INSERTED i 
        WHERE ARZ_KONID IS NOT NULL AND ARZ_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'ARZ_ArtykulyKodyZewnetrzne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ARZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ARZ_ID FROM #ARZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ARZ_ArtykulyKodyZewnetrzne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ARZ_ArtykulyKodyZewnetrzne with (ROWLOCK) (
       ARZ_ID, 
       ARZ_ARTID, 
       ARZ_KONID, 
       ARZ_Zawartosc, 
       ARZ_Kod ) 
    SELECT
       @ustalony_id, 
       ARZ_ARTID, 
       ARZ_KONID, 
       ARZ_Zawartosc, 
       ARZ_Kod 
    FROM #ARZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ARZ_ArtykulyKodyZewnetrzne'

END
";

            // The insert phase of the returned text runs for every caller, including the three
            // names that skip the checks. INSERTED is copied to a temp table with arbitrary row
            // numbers, and rows are inserted one at a time by number, so rows with equal or null
            // IDs stay distinct. An ARZ_ID that is null, 0 or negative is replaced by the output
            // of spPodajIDDlaTabeli; a positive one is kept, e.g. IDs (0, 57) become (returned ID,
            // 57).
            return result;
        }
    }
}
