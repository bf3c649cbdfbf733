/*
 * Produces, as a DBStoredObject, an INSTEAD OF INSERT trigger for CEW_CenyEwidencyjne, so the
 * trigger itself performs each insert the statement asked for. Sessions not named S4HSerwis,
 * S4HSerwisApp or SQLRemoting are checked first. The trigger rejects ids already in the table and
 * article or warehouse references missing from ART_Artykuly or MAG_Magazyny. It then loads the
 * station and table metadata and applies the head-office rule once, before any row is written. All
 * sessions then copy INSERTED into the numbered temp table #CEW_Dodane, settle each row's id
 * through a cursor and insert rows one at a time, followed by a single spTZM_ZapiszZmiane call.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for CEW_CenyEwidencyjne. CEW_ARTID is required and must
    /// exist in ART_Artykuly. CEW_MAGID may be null, but if set it must exist in MAG_Magazyny. Here
    /// the change flag starts at 1, so a non-head-office station without two-way sending is always
    /// refused.
    /// </summary>
    public class AutoTrigger_CEW_CenyEwidencyjne_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new object, and nothing is cached between calls.
            DBStoredObject dBStoredObject = new DBStoredObject();
            // _Name repeats the trigger name written after CREATE TRIGGER in _Text, and the two
            // must stay the same.
            dBStoredObject._Name = "AutoTrigger_CEW_CenyEwidencyjne_Insert";
            // TR declares the object a trigger, in line with the CREATE TRIGGER text below.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Rows with a null or non-positive CEW_ID get a new id from spPodajIDDlaTabeli. Other
            // rows keep their own id. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CEW_CenyEwidencyjne_Insert
ON CEW_CenyEwidencyjne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CEW_CenyEwidencyjne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CEW_CenyEwidencyjne'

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
    IF EXISTS (SELECT i.CEW_ID FROM INSERTED i, CEW_CenyEwidencyjne x WHERE i.CEW_ID = x.CEW_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEW_ID FROM INSERTED i WHERE i.CEW_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola CEW_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.CEW_ARTID FROM INSERTED i 
        WHERE CEW_ARTID IS NOT NULL AND CEW_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.CEW_MAGID FROM INSERTED i 
        WHERE CEW_MAGID IS NOT NULL AND CEW_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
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
    WHERE TAM_TabelaNazwa = 'CEW_CenyEwidencyjne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #CEW_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, CEW_ID FROM #CEW_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'CEW_CenyEwidencyjne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO CEW_CenyEwidencyjne with (ROWLOCK) (
       CEW_ID, 
       CEW_ARTID, 
       CEW_MAGID, 
       CEW_Data, 
       CEW_Wartosc ) 
    SELECT
       @ustalony_id, 
       CEW_ARTID, 
       CEW_MAGID, 
       CEW_Data, 
       CEW_Wartosc 
    FROM #CEW_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'CEW_CenyEwidencyjne'

END
";
            // Returning the object runs none of the SQL. The checks and inserts happen only when
            // the trigger fires in the database.
            return dBStoredObject;
        }
    }
}
