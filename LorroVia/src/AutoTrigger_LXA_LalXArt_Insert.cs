/*
 * Produces a descriptor for an INSTEAD OF INSERT trigger on LXA_LalXArt that holds only a name, a
 * trigger type and the T-SQL text. The single static method fills these three fields and returns
 * the object, and no state is shared between calls. When the text is executed, the trigger first
 * validates the INSERTED set as a whole. It then looks up the calling station and the table
 * metadata. Finally it copies INSERTED into a numbered temporary table, walks it with a cursor
 * inserting row by row, and logs the change once through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger on LXA_LalXArt. It assigns IDs and validates links
    /// before inserting.
    /// </summary>
    public class AutoTrigger_LXA_LalXArt_Insert
    {
        /// <summary>
        /// Creates a fresh descriptor on every call. The SQL text below becomes a trigger only when
        /// it is executed against the database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only the three fields set below are filled here; any other fields keep whatever the
            // DBStoredObject constructor gives them.
            DBStoredObject dbStoredObject = new DBStoredObject();
            // The name repeats the one in the CREATE TRIGGER statement of the text, so the
            // descriptor and the database object carry the same name.
            dbStoredObject._Name = "AutoTrigger_LXA_LalXArt_Insert";
            // The station lookup takes the row for HOST_NAME() with the latest activity date,
            // using the current time when that date is NULL. With no matching station, the
            // head-office default of 1 stays. With no TAM_TabeleMetadane row, the two-way default
            // of 1 stays. Either default lets the insert go ahead, and the activity-date condition
            // must hold as well. For example, three inserted rows with LXA_ID 0, NULL and 57 land
            // in #LXA_Dodane as rows 1 to 3 in no fixed order. The first two get IDs from
            // spPodajIDDlaTabeli, and 57 is kept.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Duplicate IDs, missing LALID or ARTID, and dangling LAL, ART or LAW links fail the
            // whole statement. LAWID may be NULL. Inserts count as a significant change from the
            // start, so a non-head-office station with one-way metadata is always refused. Rows
            // with an ID of NULL or at most 0 get one from spPodajIDDlaTabeli. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID. The service connections named in the code skip all checks.
            dbStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_LXA_LalXArt_Insert
ON LXA_LalXArt
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXA_LalXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXA_LalXArt'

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
    IF EXISTS (SELECT i.LXA_ID FROM INSERTED i, LXA_LalXArt x WHERE i.LXA_ID = x.LXA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXA_ID FROM INSERTED i WHERE i.LXA_LALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Licznik alkoholi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXA_ID FROM INSERTED i WHERE i.LXA_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXA_LALID FROM INSERTED i 
        WHERE LXA_LALID IS NOT NULL AND LXA_LALID NOT IN (SELECT LAL_ID FROM LAL_LicznikiAlkoholi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LAL_LicznikiAlkoholi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXA_ARTID FROM INSERTED i 
        WHERE LXA_ARTID IS NOT NULL AND LXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.LXA_LAWID FROM INSERTED i 
        WHERE LXA_LAWID IS NOT NULL AND LXA_LAWID NOT IN (SELECT LAW_ID FROM LAW_LicznikiAlkoholiWielkosciPorcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LAW_LicznikiAlkoholiWielkosciPorcji.'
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
    WHERE TAM_TabelaNazwa = 'LXA_LalXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #LXA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, LXA_ID FROM #LXA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'LXA_LalXArt', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO LXA_LalXArt with (ROWLOCK) (
       LXA_ID, 
       LXA_LALID, 
       LXA_ARTID, 
       LXA_Zawartosc, 
       LXA_LAWID, 
       LXA_NrKanalu ) 
    SELECT
       @ustalony_id, 
       LXA_LALID, 
       LXA_ARTID, 
       LXA_Zawartosc, 
       LXA_LAWID, 
       LXA_NrKanalu 
    FROM #LXA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'LXA_LalXArt'

END
";

            // The caller owns the returned object.
            return dbStoredObject;
        }

    }
}
