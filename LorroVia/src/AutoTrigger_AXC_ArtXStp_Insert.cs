/*
 * Supplies the text of an INSTEAD OF INSERT trigger on AXC_ArtXStp, which takes over every insert
 * into the table. The trigger first validates the whole INSERTED set. It then writes the rows one
 * at a time through a cursor, each with its final ID. After the loop it calls spTZM_ZapiszZmiane
 * once for the statement. The C# side only fills a DBStoredObject and hands it back.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory and keeps no state, so CreateStoredObject returns a new object
    /// on each call.
    /// </summary>
    public class AutoTrigger_AXC_ArtXStp_Insert
    {

        /// <summary>
        /// A batch with AXC_ID values 0, NULL and 15 ends up as three rows: the first two get IDs
        /// from two separate spPodajIDDlaTabeli calls, and the third keeps 15. ROW_NUMBER over
        /// (SELECT NULL) numbers the rows in no set order. That is enough because each number is
        /// unique and only links a row back to itself. Only AXC_ID, AXC_ARTID and AXC_STPID are
        /// written, so any other column in INSERTED is not copied.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_AXC_ArtXStp_Insert";
            dbso._Typ = DBStoredObjectTypes.TR;
            // An AXC_ID that is NULL, zero or negative gets a new value from spPodajIDDlaTabeli; a
            // positive AXC_ID is kept as given. Each row is matched back by its number in a
            // numbered copy of INSERTED, so it is inserted once, under its own ID. The duplicate-
            // ID, NULL and foreign-key checks, together with the head-office rule, run only for
            // sessions other than the three service application names.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_AXC_ArtXStp_Insert
ON AXC_ArtXStp
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXC_ArtXStp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXC_ArtXStp'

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
    IF EXISTS (SELECT i.AXC_ID FROM INSERTED i, AXC_ArtXStp x WHERE i.AXC_ID = x.AXC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXC_ID FROM INSERTED i WHERE i.AXC_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXC_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXC_ID FROM INSERTED i WHERE i.AXC_STPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola AXC_STPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXC_ARTID FROM INSERTED i 
        WHERE AXC_ARTID IS NOT NULL AND AXC_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXC_STPID FROM INSERTED i 
        WHERE AXC_STPID IS NOT NULL AND AXC_STPID NOT IN (SELECT STP_ID FROM STP_StanowiskaProdukcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STP_StanowiskaProdukcji.'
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
    WHERE TAM_TabelaNazwa = 'AXC_ArtXStp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXC_ID FROM #AXC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXC_ArtXStp', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXC_ArtXStp with (ROWLOCK) (
       AXC_ID, 
       AXC_ARTID, 
       AXC_STPID ) 
    SELECT
       @ustalony_id, 
       AXC_ARTID, 
       AXC_STPID 
    FROM #AXC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXC_ArtXStp'

END
";

            return dbso;
        }

    }
}
