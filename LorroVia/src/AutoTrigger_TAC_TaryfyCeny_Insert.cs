/*
 * Builds, as a stored object, the script of an INSTEAD OF INSERT trigger on TAC_TaryfyCeny. The
 * trigger validates the new rows, applies a branch lock, then inserts each row itself with a kept
 * or newly assigned TAC_ID. Validation and the lock run once for the whole statement before any
 * row is written, so a failing batch leaves the table unchanged. spTZM_ZapiszZmiane runs once for
 * the table after the cursor finishes, but only if no rule rolled back first.
 */
namespace LorroVia
{
    /// <summary>
    /// Contains only the factory; _Name and the CREATE TRIGGER text carry the same name, so both
    /// must change together.
    /// </summary>
    public class AutoTrigger_TAC_TaryfyCeny_Insert
    {
        /// <summary>
        /// Each call returns a new DBStoredObject built from constants; the script is only stored
        /// in _Text. The branch lock is tested once per statement, with the changed-fields flag
        /// fixed at 1, so any insert counts. It fires only when the workstation found by HOST_NAME
        /// is not central, the metadata row for TAC_TaryfyCeny gives one-way, deletable and sent,
        /// and the last activity (today if null) is before now plus eleven months. If no station or
        /// metadata row matches, the defaults (central, two-way) keep it off.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The duplicate-ID rule compares raw TAC_ID values, so a NULL ID never matches a
            // stored row. A zero ID matches only if a stored row already has ID zero.
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            // Example: a batch with TAC_ID 0, 57 and NULL is copied into #TAC_Dodane with row
            // numbers 1 to 3 in no set order. The rows with 0 and NULL each get an ID from
            // spPodajIDDlaTabeli, and the row with 57 keeps 57.
            o._Name = "AutoTrigger_TAC_TaryfyCeny_Insert";
            // TR goes with a script that begins with CREATE TRIGGER. The temporary table
            // #TAC_Dodane is dropped by SQL Server when the trigger finishes.
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rules run in order: duplicate ID, then TAC_TARID, number prefix, from hour, to hour
            // and impulse cost must be non-null, then TAC_TARID must exist. The first failure
            // rolls back the whole insert. TAC_DzienTygodnia and TAC_ImpulsCoSekund are copied
            // without checks and may be null. Service applications bypass all of these rules. IDs
            // of zero, negative or null are replaced one per cursor row from spPodajIDDlaTabeli.
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID. Any column added to TAC_TaryfyCeny must also be
            // added to both the insert list and the select list, or its value is lost.
            o._Text = @"
CREATE TRIGGER AutoTrigger_TAC_TaryfyCeny_Insert
ON TAC_TaryfyCeny
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TAC_TaryfyCeny'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TAC_TaryfyCeny'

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
    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i, TAC_TaryfyCeny x WHERE i.TAC_ID = x.TAC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_TARID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj taryfy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_PoczatekNumeruWybieranego IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Początek numeru.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_OdGodziny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Od godziny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_DoGodziny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Do godziny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TAC_ID FROM INSERTED i WHERE i.TAC_Koszt1Impulsu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Koszt impulsu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TAC_TARID FROM INSERTED i 
        WHERE TAC_TARID IS NOT NULL AND TAC_TARID NOT IN (SELECT TAR_ID FROM TAR_Taryfy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TAR_Taryfy.'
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
    WHERE TAM_TabelaNazwa = 'TAC_TaryfyCeny' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TAC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TAC_ID FROM #TAC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TAC_TaryfyCeny', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO TAC_TaryfyCeny with (ROWLOCK) (
       TAC_ID, 
       TAC_TARID, 
       TAC_PoczatekNumeruWybieranego, 
       TAC_DzienTygodnia, 
       TAC_OdGodziny, 
       TAC_DoGodziny, 
       TAC_ImpulsCoSekund, 
       TAC_Koszt1Impulsu ) 
    SELECT
       @ustalony_id, 
       TAC_TARID, 
       TAC_PoczatekNumeruWybieranego, 
       TAC_DzienTygodnia, 
       TAC_OdGodziny, 
       TAC_DoGodziny, 
       TAC_ImpulsCoSekund, 
       TAC_Koszt1Impulsu 
    FROM #TAC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TAC_TaryfyCeny'

END
";
            // Returns the object with its name, type and script set. Nothing in it refers back to
            // this class.
            return o;
        }
    }
}
