/*
 * Builds the definition of an INSTEAD OF INSERT trigger on LXD_LokXDorNumeracjaDokumentow that
 * checks the incoming rows, assigns their IDs and writes them itself. Callers whose APP_NAME is
 * not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting go through five checks and then the same
 * head-office rule as the LOW delete trigger. The first failing check raises a severity-16 error,
 * rolls back and returns, so no row is written. Service callers skip every check. The rows are
 * then copied into a numbered temp table, inserted one at a time by a cursor, and
 * spTZM_ZapiszZmiane is called for the table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_LXD_LokXDorNumeracjaDokumentow_Insert
    {
        /// <summary>
        /// The checks run in a fixed order: an LXD_ID already in the table, a NULL LXD_DORID, a
        /// NULL LXD_MaskaNumeracji, an LXD_LOKID missing from LOK_Lokale, and an LXD_DORID missing
        /// from DOR_DokumentyRodzaje. A NULL LXD_ID never matches in the first check, and 0 matches
        /// only if a stored row has ID 0. The head-office rule comes last, so a branch sending a
        /// malformed row gets the validation message first.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Example: a two-row insert with LXD_ID 0 and 57 becomes #LXD_Dodane rows numbered 1
            // and 2, in no set order. Row 1 has ISNULL(0,0) <= 0, so spPodajIDDlaTabeli supplies
            // its ID, and row 2 keeps 57. Numbering by ROW_NUMBER rather than by LXD_ID lets each
            // WHERE pick exactly one row, even when several rows share ID 0 or NULL.
            DBStoredObject obj = new DBStoredObject();
            // Only the six listed columns are copied from #LXD_Dodane, and any other column of the
            // table takes its default. #LXD_Dodane is a local temp table created inside the
            // trigger, so it is dropped when the trigger ends.
            obj._Name = "AutoTrigger_LXD_LokXDorNumeracjaDokumentow_Insert";
            obj._Typ = DBStoredObjectTypes.TR;
            // Because this is INSTEAD OF, the trigger itself must insert every row. Rows with a
            // null or non-positive LXD_ID get an ID from spPodajIDDlaTabeli; others keep their
            // own. Each row is matched back by its number in a numbered copy of INSERTED, so it
            // is inserted once, under its own ID. The head-office check only fires when activity
            // is earlier than eleven months ahead, which holds for any past date.
            // spTZM_ZapiszZmiane runs once after all rows.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_LXD_LokXDorNumeracjaDokumentow_Insert
ON LXD_LokXDorNumeracjaDokumentow
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXD_LokXDorNumeracjaDokumentow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXD_LokXDorNumeracjaDokumentow'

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
    IF EXISTS (SELECT i.LXD_ID FROM INSERTED i, LXD_LokXDorNumeracjaDokumentow x WHERE i.LXD_ID = x.LXD_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXD_ID FROM INSERTED i WHERE i.LXD_DORID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj dokumentu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXD_ID FROM INSERTED i WHERE i.LXD_MaskaNumeracji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Maska numeracji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXD_LOKID FROM INSERTED i 
        WHERE LXD_LOKID IS NOT NULL AND LXD_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXD_DORID FROM INSERTED i 
        WHERE LXD_DORID IS NOT NULL AND LXD_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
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
    WHERE TAM_TabelaNazwa = 'LXD_LokXDorNumeracjaDokumentow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #LXD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, LXD_ID FROM #LXD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'LXD_LokXDorNumeracjaDokumentow', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO LXD_LokXDorNumeracjaDokumentow with (ROWLOCK) (
       LXD_ID, 
       LXD_LOKID, 
       LXD_DORID, 
       LXD_MaskaNumeracji, 
       LXD_CzyZerowanieMiesieczne, 
       LXD_CzyNumeracjaWedlugMiejscaWystawienia ) 
    SELECT
       @ustalony_id, 
       LXD_LOKID, 
       LXD_DORID, 
       LXD_MaskaNumeracji, 
       LXD_CzyZerowanieMiesieczne, 
       LXD_CzyNumeracjaWedlugMiejscaWystawienia 
    FROM #LXD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'LXD_LokXDorNumeracjaDokumentow'

END
";
            // spTZM_ZapiszZmiane also runs when INSERTED is empty, because the cursor loop breaks
            // on its first fetch.
            return obj;
        }
    }
}
