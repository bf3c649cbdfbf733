/*
 * Builds the definition of an INSTEAD OF INSERT trigger on AXA_ArtXArc, whose rows carry an
 * AXA_ARTID pointing into ART_Artykuly and an AXA_ARCID pointing into ARC_ArtykulyCechy. For
 * sessions other than the three service application names, the trigger runs its checks in this
 * order: an AXA_ID already in the table, an AXA_ARTID and AXA_ARCID pair already in the table, a
 * null AXA_ARTID or AXA_ARCID, and an ID with no matching row. It then applies the head office
 * rule. The first failing check raises an error and rolls back. Otherwise the trigger inserts the
 * rows itself one at a time and calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    public class AutoTrigger_AXA_ArtXArc_Insert
    {
        /// <summary>
        /// Returns a fresh object on each call, and _Name equals the trigger name in the CREATE
        /// TRIGGER text. A failing check runs ROLLBACK TRAN, which undoes the whole transaction. A
        /// caller that inserts into AXA_ArtXArc inside its own transaction therefore loses its
        /// earlier work as well.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_AXA_ArtXArc_Insert";
            // Service sessions skip every check in the text and go straight to the insert loop,
            // where their IDs are settled the same way. Rows are numbered rather than found by
            // AXA_ID because an ID of 0 or null may appear more than once in one statement. Take
            // three rows with AXA_ID 0, 57 and null: the 0 and null rows each get a separate new
            // ID from spPodajIDDlaTabeli, and the other row is inserted as 57. Only AXA_ID,
            // AXA_ARTID, AXA_ARCID, AXA_Wartosc and AXA_WartoscText are copied. The #AXA_Dodane
            // temporary table is dropped when the trigger ends, and the LOCAL cursor is visible
            // only inside it.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The head office rule blocks only when the workstation found by HOST_NAME() is not
            // head office and TAM_TabeleMetadane marks the table as one-way, deletable and sent.
            // With no matching workstation or metadata row, the defaults (head office = 1, two-way
            // = 1) let the insert through. An ID of zero, negative or null gets a new one from
            // spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_AXA_ArtXArc_Insert
ON AXA_ArtXArc
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXA_ArtXArc'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXA_ArtXArc'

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
    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i, AXA_ArtXArc x WHERE i.AXA_ID = x.AXA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i, AXA_ArtXArc x 
    WHERE  i.AXA_ARCID = x.AXA_ARCID  and  i.AXA_ARTID = x.AXA_ARTID )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Cecha artykułu i Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i WHERE i.AXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXA_ID FROM INSERTED i WHERE i.AXA_ARCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cecha artykułu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXA_ARTID FROM INSERTED i 
        WHERE AXA_ARTID IS NOT NULL AND AXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXA_ARCID FROM INSERTED i 
        WHERE AXA_ARCID IS NOT NULL AND AXA_ARCID NOT IN (SELECT ARC_ID FROM ARC_ArtykulyCechy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ARC_ArtykulyCechy.'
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
    WHERE TAM_TabelaNazwa = 'AXA_ArtXArc' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXA_ID FROM #AXA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXA_ArtXArc', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXA_ArtXArc with (ROWLOCK) (
       AXA_ID, 
       AXA_ARTID, 
       AXA_ARCID, 
       AXA_Wartosc, 
       AXA_WartoscText ) 
    SELECT
       @ustalony_id, 
       AXA_ARTID, 
       AXA_ARCID, 
       AXA_Wartosc, 
       AXA_WartoscText 
    FROM #AXA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXA_ArtXArc'

END
";
            return obj;
        }
    }
}
