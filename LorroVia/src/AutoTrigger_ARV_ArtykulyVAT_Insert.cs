using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the install script for an INSTEAD OF INSERT trigger on ARV_ArtykulyVAT, so rows reach
    /// the table only through the trigger's own insert.
    /// </summary>
    public class AutoTrigger_ARV_ArtykulyVAT_Insert
    {
        /// <summary>
        /// Returns a new trigger definition on each call. The trigger text is kept verbatim, so any
        /// edit to the SQL changes what gets installed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The validation block is skipped when APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp
            // or SQLRemoting. Rows from those callers go in without the ID, null, link and
            // head-office checks, but they still pass through the ID loop.
            DBStoredObject SO = new DBStoredObject();
            // The name must match the CREATE TRIGGER name in the text below.
            SO._Name = "AutoTrigger_ARV_ArtykulyVAT_Insert";
            SO._Typ = DBStoredObjectTypes.TR;
            // Inside the text, each failed check raises severity 16 and rolls back the whole
            // statement, so one bad row rejects every row in a multi-row insert. The head-office
            // rule needs every flag to allow it: not head office, one-way sending, deletable
            // table, data sent, and activity date before now plus 11 months. If no workstation row
            // matches HOST_NAME(), the defaults keep @runCzyCentrala at 1, and the insert is
            // allowed. The cursor goes through INSERTED one row at a time. An ID that is null, 0
            // or negative is replaced by spPodajIDDlaTabeli; a positive ID is kept. Each row is
            // re-selected by its number in a numbered copy of INSERTED, so each pass inserts
            // exactly one row, even when IDs repeat or are null or 0. spTZM_ZapiszZmiane runs once
            // after the loop, including for an empty insert.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ARV_ArtykulyVAT_Insert
ON ARV_ArtykulyVAT
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARV_ArtykulyVAT'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARV_ArtykulyVAT'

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
    IF EXISTS (SELECT i.ARV_ID FROM INSERTED i, ARV_ArtykulyVAT x WHERE i.ARV_ID = x.ARV_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARV_ID FROM INSERTED i WHERE i.ARV_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARV_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARV_ID FROM INSERTED i WHERE i.ARV_VATNr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARV_VATNr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ARV_ARTID FROM INSERTED i 
        WHERE ARV_ARTID IS NOT NULL AND ARV_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'ARV_ArtykulyVAT' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @lp BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS Dodane_Lp, ARV_ID, ARV_ARTID, ARV_VATNr INTO #Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT Dodane_Lp, ARV_ID FROM #Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @lp, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ARV_ArtykulyVAT', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ARV_ArtykulyVAT with (ROWLOCK) (
       ARV_ID, 
       ARV_ARTID, 
       ARV_VATNr ) 
    SELECT
       @ustalony_id, 
       ARV_ARTID, 
       ARV_VATNr 
    FROM #Dodane 
    WHERE Dodane_Lp = @lp

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ARV_ArtykulyVAT'

END
";
return SO;
}
}
}
