/*
 * Builds an INSTEAD OF INSERT trigger for KXA_KatXArt as a DBStoredObject whose text is the full
 * CREATE TRIGGER statement. Unless APP_NAME() is one of three service names, the trigger first
 * validates the inserted rows and stops at the first failure: it raises a severity 16 error and
 * rolls back before anything is written. It then copies every row into a numbered temporary table
 * and inserts the rows one at a time through a cursor, choosing each row's ID along the way. After
 * the loop it calls spTZM_ZapiszZmiane once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Has no fields; the static factory below is its only member.
    /// </summary>
    public class AutoTrigger_KXA_KatXArt_Insert
    {
        /// <summary>
        /// Example: for inserted rows with KXA_ID values NULL, 0 and 57, the rows are numbered 1 to
        /// 3. Rows 1 and 2 each get a value from a separate spPodajIDDlaTabeli call, and row 3 is
        /// written as 57. Rows that share an ID value still stay apart, because the WHERE clause
        /// matches on the row number and not on KXA_ID.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // IDs are assigned per cursor value: a NULL or non-positive ID is replaced by one from
            // spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KXA_KatXArt_Insert";
            obj._Typ = DBStoredObjectTypes.TR;
            // Checks stop at the first failure, in this order: an explicit KXA_ID already in the
            // table, a NULL KXA_KATID or KXA_ARTID, then a KATID, ARTID or non-NULL KXA_CTLID
            // missing from its parent table. The last check refuses the insert only when the
            // station row for HOST_NAME() has VSSP_CzyCentrala 0 and the metadata for this table
            // has two-way sending 0, non-deletable 0 and sending enabled 1. If no station or
            // metadata row matches, the defaults set earlier (central 1, two-way 1) leave the
            // insert allowed.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KXA_KatXArt_Insert
ON KXA_KatXArt
INSTEAD OF INSERT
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
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i, KXA_KatXArt x WHERE i.KXA_ID = x.KXA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kategoria atykułu sprzedanego.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXA_ID FROM INSERTED i WHERE i.KXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł dobonowany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXA_KATID FROM INSERTED i 
        WHERE KXA_KATID IS NOT NULL AND KXA_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXA_ARTID FROM INSERTED i 
        WHERE KXA_ARTID IS NOT NULL AND KXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KXA_CTLID FROM INSERTED i 
        WHERE KXA_CTLID IS NOT NULL AND KXA_CTLID NOT IN (SELECT CTL_ID FROM CTL_CennikiTypyLinijek))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CTL_CennikiTypyLinijek.'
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
    WHERE TAM_TabelaNazwa = 'KXA_KatXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KXA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KXA_ID FROM #KXA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KXA_KatXArt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KXA_KatXArt with (ROWLOCK) (
       KXA_ID, 
       KXA_KATID, 
       KXA_ARTID, 
       KXA_CTLID, 
       KXA_GdyNaWynos, 
       KXA_GdyLokalnie, 
       KXA_GdyPizzaPodzielona, 
       KXA_GdyPizzaCala ) 
    SELECT
       @ustalony_id, 
       KXA_KATID, 
       KXA_ARTID, 
       KXA_CTLID, 
       KXA_GdyNaWynos, 
       KXA_GdyLokalnie, 
       KXA_GdyPizzaPodzielona, 
       KXA_GdyPizzaCala 
    FROM #KXA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KXA_KatXArt'

END
";
            // The method only fills in the object; the SQL text is not executed here.
            return obj;
        }
    }
}
