/*
 * Builds, as a DBStoredObject, the SQL Server INSTEAD OF INSERT trigger for MXA_MagXArt. Its rows
 * tie an ART_Artykuly article to a MAG_Magazyny warehouse and may also carry a LOK_Lokale ID and a
 * second MAG_Magazyny ID in MXA_MAGIDSurowcow. The static method only fills in name, type and
 * text, and the SQL is not executed here. Inside the trigger, a chain of checks runs first, and
 * any failure rolls back the caller's transaction. A cursor then writes the rows one at a time,
 * and spTZM_ZapiszZmiane is called once for the table at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for MXA_MagXArt. Connections whose APP_NAME() is
    /// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and only get IDs assigned
    /// and rows written.
    /// </summary>
    public class AutoTrigger_MXA_MagXArt_Insert
    {
        /// <summary>
        /// Tworzy nowy obiekt bazodanowy: AutoTrigger_MXA_MagXArt_Insert
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is made on every call, so each caller fills and owns its own instance.
            DBStoredObject dbObj = new DBStoredObject();

            // This must stay equal to the name in the CREATE TRIGGER text below, because the two
            // strings are set separately.
            dbObj._Name = "AutoTrigger_MXA_MagXArt_Insert";
            // TR marks the object as a trigger, matching the statement stored in _Text.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // MXA_ARTID and MXA_MAGID must be non-null. A null MXA_LOKID or MXA_MAGIDSurowcow
            // passes, because each of their existence tests starts with IS NOT NULL. The checks
            // run in order and the first failure ends the trigger, so a row with a null article is
            // reported before an unknown warehouse. An unknown MXA_MAGID and an unknown
            // MXA_MAGIDSurowcow give the same message, so the text alone does not show which
            // column failed. The head-office refusal needs a matched station with VSSP_CzyCentrala
            // 0 and metadata that is one-way, not undeletable and sent. Missing rows keep the
            // defaults 1, 1, 0 and 1, which let the insert through.
            dbObj._Text =  @"
CREATE TRIGGER AutoTrigger_MXA_MagXArt_Insert
ON MXA_MagXArt
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MXA_MagXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MXA_MagXArt'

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
    IF EXISTS (SELECT i.MXA_ID FROM INSERTED i, MXA_MagXArt x WHERE i.MXA_ID = x.MXA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXA_ID FROM INSERTED i WHERE i.MXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.MXA_ID FROM INSERTED i WHERE i.MXA_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn produkcji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXA_ARTID FROM INSERTED i 
        WHERE MXA_ARTID IS NOT NULL AND MXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXA_MAGID FROM INSERTED i 
        WHERE MXA_MAGID IS NOT NULL AND MXA_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXA_LOKID FROM INSERTED i 
        WHERE MXA_LOKID IS NOT NULL AND MXA_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.MXA_MAGIDSurowcow FROM INSERTED i 
        WHERE MXA_MAGIDSurowcow IS NOT NULL AND MXA_MAGIDSurowcow NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'MXA_MagXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #MXA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, MXA_ID FROM #MXA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'MXA_MagXArt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO MXA_MagXArt with (ROWLOCK) (
       MXA_ID, 
       MXA_ARTID, 
       MXA_MAGID, 
       MXA_LOKID, 
       MXA_MAGIDSurowcow ) 
    SELECT
       @ustalony_id, 
       MXA_ARTID, 
       MXA_MAGID, 
       MXA_LOKID, 
       MXA_MAGIDSurowcow 
    FROM #MXA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'MXA_MagXArt'

END
";

            // Take rows with MXA_ID NULL, NULL and 12. ROW_NUMBER numbers them 1, 2 and 3 in no
            // fixed order. The two NULL rows each get their own value from spPodajIDDlaTabeli, and
            // the third keeps 12. Matching on the row number instead of MXA_ID keeps the two NULL
            // rows from being written twice or under one ID. The cursor is LOCAL, so its name
            // Dodane stays within this trigger's run.
            return dbObj;
        }

    }
}
