/*
 * Builds the definition of an INSTEAD OF INSERT trigger on AXP_ArtXPan, whose rows reference
 * ART_Artykuly and PAN_Panstwa. CreateStoredObject fills a TortaDor.DBStoredObject with the
 * trigger name, the TR type and the full CREATE TRIGGER text, then returns it; nothing here runs
 * the SQL. In the trigger, sessions whose APP_NAME() is not 'ZALTARENSerwis', 'ZALTARENSerwisApp'
 * or 'SQLRemoting' must first pass every check. After that, the rows are inserted one at a time
 * through a cursor, and spTZM_ZapiszZmiane is called once at the end.
 */
namespace LorroVia
{
    public class AutoTrigger_AXP_ArtXPan_Insert
    {
        /// <summary>
        /// Validation covers all of INSERTED before any row is written, in a fixed order: duplicate
        /// ID, NULL AXP_ARTID, NULL AXP_PANID, NULL AXP_VATNr, NULL AXP_VATZakupuNr, then the
        /// ART_Artykuly and PAN_Panstwa lookups. The first failure sets the message. Each failure
        /// raises severity 16, rolls back the whole transaction including the caller's statement,
        /// and returns, so a rejected batch leaves no rows behind.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A new object is built on each call, so callers never share an instance.
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            // This name matches the one in the CREATE TRIGGER statement below.
            dBStoredObject._Name = "AutoTrigger_AXP_ArtXPan_Insert";
            // For inserts the significant-change flag starts at 1, so the head-office block
            // depends only on two lookups: the most recently active STA_Stanowiska row for
            // HOST_NAME(), and the TAM_TabeleMetadane row for AXP_ArtXPan. If no workstation row
            // matches, head office stays 1 and the activity date stays NULL, so the block cannot
            // fire. A missing metadata row likewise leaves two-way sending at 1. A NULL
            // last-activity date becomes GETDATE(), which is earlier than eleven months ahead, so
            // that clause passes.
            dBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID. For IDs at or below zero, spPodajIDDlaTabeli
            // supplies the new key. For example, @id = 0 gets a generated ID, while @id = 57 is
            // kept as 57. The duplicate-ID check compares only against rows already in the table,
            // not within the batch. The check that AXP_ARTID and AXP_PANID exist skips NULLs, but
            // the earlier NULL checks have already rejected them for sessions that are not
            // exempt.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_AXP_ArtXPan_Insert
ON AXP_ArtXPan
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXP_ArtXPan'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXP_ArtXPan'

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
    IF EXISTS (SELECT i.AXP_ID FROM INSERTED i, AXP_ArtXPan x WHERE i.AXP_ID = x.AXP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXP_ID FROM INSERTED i WHERE i.AXP_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXP_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXP_ID FROM INSERTED i WHERE i.AXP_PANID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXP_PANID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXP_ID FROM INSERTED i WHERE i.AXP_VATNr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXP_VATNr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXP_ID FROM INSERTED i WHERE i.AXP_VATZakupuNr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXP_VATZakupuNr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXP_ARTID FROM INSERTED i 
        WHERE AXP_ARTID IS NOT NULL AND AXP_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXP_PANID FROM INSERTED i 
        WHERE AXP_PANID IS NOT NULL AND AXP_PANID NOT IN (SELECT PAN_ID FROM PAN_Panstwa))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PAN_Panstwa.'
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
    WHERE TAM_TabelaNazwa = 'AXP_ArtXPan' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXP_ID FROM #AXP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXP_ArtXPan', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXP_ArtXPan with (ROWLOCK) (
       AXP_ID, 
       AXP_ARTID, 
       AXP_PANID, 
       AXP_VATNr, 
       AXP_VATZakupuNr ) 
    SELECT
       @ustalony_id, 
       AXP_ARTID, 
       AXP_PANID, 
       AXP_VATNr, 
       AXP_VATZakupuNr 
    FROM #AXP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXP_ArtXPan'

END
";
            // Each loop pass writes only AXP_ID, AXP_ARTID, AXP_PANID, AXP_VATNr and
            // AXP_VATZakupuNr; a value given for any other column in the original INSERT is not
            // carried over. ISNULL turns a NULL AXP_ID into 0, so that row also gets a generated
            // key. spTZM_ZapiszZmiane runs once per statement after the cursor is closed, for
            // exempt sessions too and even when INSERTED is empty.
            return dBStoredObject;
        }
    }
}
