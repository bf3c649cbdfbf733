/*
 * Produces the definition of an INSTEAD OF INSERT trigger on AXK_ArtXKat as a DBStoredObject
 * holding the CREATE TRIGGER script. For sessions not named in the APP_NAME() test, the script
 * rejects the whole statement if any row reuses an existing AXK_ID, has a NULL AXK_ARTID or
 * AXK_KATID, or points to a missing ART_Artykuly or KAT_Kategorie row. It then applies the
 * VSSP_CzyCentrala and TAM_TabeleMetadane check once for the statement. Surviving rows are copied
 * into a numbered temp table and inserted one at a time, each receiving its ID just before its
 * insert.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static factory below is its only member.
    /// </summary>
    public class AutoTrigger_AXK_ArtXKat_Insert
    {
        /// <summary>
        /// Creates a new object on every call, filled only from literals.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            // Equals the trigger name in the CREATE TRIGGER statement inside _Text.
            obj._Name = "AutoTrigger_AXK_ArtXKat_Insert";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // For an insert, the significant-change flag starts at 1, so the branch block depends
            // only on the workstation and metadata flags. Each row is matched back by its number
            // in a numbered copy of INSERTED, so it is inserted once, under its own ID. Only rows
            // inserted by the trigger are covered by the duplicate-ID check against existing rows,
            // and services named in the AppName test bypass it too.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_AXK_ArtXKat_Insert
ON AXK_ArtXKat
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXK_ArtXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXK_ArtXKat'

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
    IF EXISTS (SELECT i.AXK_ID FROM INSERTED i, AXK_ArtXKat x WHERE i.AXK_ID = x.AXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXK_ID FROM INSERTED i WHERE i.AXK_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Towar.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXK_ID FROM INSERTED i WHERE i.AXK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kategoria.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXK_ARTID FROM INSERTED i 
        WHERE AXK_ARTID IS NOT NULL AND AXK_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXK_KATID FROM INSERTED i 
        WHERE AXK_KATID IS NOT NULL AND AXK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'AXK_ArtXKat' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXK_ID FROM #AXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXK_ArtXKat', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXK_ArtXKat with (ROWLOCK) (
       AXK_ID, 
       AXK_ARTID, 
       AXK_KATID ) 
    SELECT
       @ustalony_id, 
       AXK_ARTID, 
       AXK_KATID 
    FROM #AXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXK_ArtXKat'

END
";
            // In the script, a row whose AXK_ID is NULL, zero or negative gets its ID from
            // spPodajIDDlaTabeli through the OUTPUT parameter, while a positive ID is kept as
            // given. For example, inserting rows with AXK_ID 0 and 57 stores one generated ID and
            // 57. The block condition is tested before the cursor opens, so a rejection happens
            // before any row is written. For example, VSSP_CzyCentrala 0 with
            // TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1
            // refuses every insert. dbo.spTZM_ZapiszZmiane is called once, after all rows are
            // inserted.
            return obj;
        }
    }
}
