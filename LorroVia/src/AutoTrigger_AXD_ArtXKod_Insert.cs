/*
 * Produces the stored definition of an INSTEAD OF INSERT trigger on AXD_ArtXKod, returned as a
 * DBStoredObject whose _Text holds the SQL. Unless APP_NAME() is S4HSerwis, S4HSerwisApp or
 * SQLRemoting, the trigger first checks the batch and rejects it if any of these hold: an ID
 * already exists in the table, an AXD_ARTID is missing from ART_Artykuly, an AXD_KODID is missing
 * from KOD_KosztyDodatkowe, or the insert comes from a non-central workstation under the table's
 * metadata flags. Each rejection raises a severity 16 error and rolls back. Accepted rows are then
 * inserted and spTZM_ZapiszZmiane is called for the table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXD_ArtXKod_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // _Name repeats the name used in the CREATE TRIGGER statement, so the two must be
            // changed together.
            dbObj._Name = "AutoTrigger_AXD_ArtXKod_Insert";
            // The type is set to TR, which matches the CREATE TRIGGER text below.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Being INSTEAD OF INSERT, the trigger performs the insert itself, one row at a time:
            // ROW_NUMBER tags each INSERTED row in #AXD_Dodane so the cursor copies a single row
            // per pass. An AXD_ID that is null or not positive, such as 0, gets a new ID from
            // spPodajIDDlaTabeli, while a positive one such as 57 is kept. The central-only check
            // relies on its defaults (central 1, two-way sending 1), so it stays off when
            // HOST_NAME() has no STA_Stanowiska row or the table has no TAM_TabeleMetadane row.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_AXD_ArtXKod_Insert
ON AXD_ArtXKod
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXD_ArtXKod'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXD_ArtXKod'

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
    IF EXISTS (SELECT i.AXD_ID FROM INSERTED i, AXD_ArtXKod x WHERE i.AXD_ID = x.AXD_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXD_ARTID FROM INSERTED i 
        WHERE AXD_ARTID IS NOT NULL AND AXD_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXD_KODID FROM INSERTED i 
        WHERE AXD_KODID IS NOT NULL AND AXD_KODID NOT IN (SELECT KOD_ID FROM KOD_KosztyDodatkowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOD_KosztyDodatkowe.'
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
    WHERE TAM_TabelaNazwa = 'AXD_ArtXKod' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXD_ID FROM #AXD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXD_ArtXKod', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXD_ArtXKod with (ROWLOCK) (
       AXD_ID, 
       AXD_ARTID, 
       AXD_KODID, 
       AXD_ProcentOdNetto, 
       AXD_ProcentOdBrutto ) 
    SELECT
       @ustalony_id, 
       AXD_ARTID, 
       AXD_KODID, 
       AXD_ProcentOdNetto, 
       AXD_ProcentOdBrutto 
    FROM #AXD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXD_ArtXKod'

END
";
            // The method only fills in the object and does not run the SQL itself.
            return dbObj;
        }
    }
}
