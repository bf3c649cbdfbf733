/*
 * Produces the definition of an INSTEAD OF INSERT trigger on DXL_DORxLOK as a DBStoredObject.
 * Outside the three excepted application names, the trigger rolls back the insert if any new
 * DXL_ID already exists, if any DXL_LOKID is NULL, or if a non-NULL DXL_DORID, DXL_LOKID or
 * DXL_OPRID has no match in DOR_DokumentyRodzaje, LOK_Lokale or OPR_Operatorzy, then applies the
 * central-only rule. Rows are written one at a time from #DXL_Dodane, a temporary copy of INSERTED
 * dropped when the trigger ends, and only DXL_DORID, DXL_LOKID, DXL_OPRID, DXL_CzyUsuniete and
 * DXL_CzyEmail are copied beside the ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its single static method builds the trigger definition.
    /// </summary>
    public class AutoTrigger_DXL_DORxLOK_Insert
    {
        /// <summary>
        /// Builds a new DBStoredObject per call and stores the SQL without running it. In that SQL,
        /// a NULL DXL_ID never equals a stored one, so it passes the duplicate check. With the
        /// change flag preset to 1, an insert from a non-central workstation is refused when
        /// two-way sending is off, the table is not marked undeletable, sending is on and the
        /// activity date is earlier than eleven months from now; if no STA_Stanowiska or
        /// TAM_TabeleMetadane row matches, the defaults allow it. ROW_NUMBER over ORDER BY (SELECT
        /// NULL) numbers rows in no set order, so generated IDs follow that order.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject TriggerToRebuild = new DBStoredObject();
            // Matches the name in the CREATE TRIGGER line of _Text; changing one without the other
            // leaves them out of step.
            TriggerToRebuild._Name = "AutoTrigger_DXL_DORxLOK_Insert";
            TriggerToRebuild._Typ = DBStoredObjectTypes.TR;

            // A row whose DXL_ID is NULL or not positive gets a new ID from spPodajIDDlaTabeli; a
            // positive ID is kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. After the cursor,
            // spTZM_ZapiszZmiane is called once for the whole statement.
            TriggerToRebuild._Text =
@"
CREATE TRIGGER AutoTrigger_DXL_DORxLOK_Insert
ON DXL_DORxLOK
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DXL_DORxLOK'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DXL_DORxLOK'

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
    IF EXISTS (SELECT i.DXL_ID FROM INSERTED i, DXL_DORxLOK x WHERE i.DXL_ID = x.DXL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.DXL_ID FROM INSERTED i WHERE i.DXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.DXL_DORID FROM INSERTED i 
        WHERE DXL_DORID IS NOT NULL AND DXL_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.DXL_LOKID FROM INSERTED i 
        WHERE DXL_LOKID IS NOT NULL AND DXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.DXL_OPRID FROM INSERTED i 
        WHERE DXL_OPRID IS NOT NULL AND DXL_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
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
    WHERE TAM_TabelaNazwa = 'DXL_DORxLOK' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #DXL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, DXL_ID FROM #DXL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'DXL_DORxLOK', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO DXL_DORxLOK with (ROWLOCK) (
       DXL_ID, 
       DXL_DORID, 
       DXL_LOKID, 
       DXL_OPRID, 
       DXL_CzyUsuniete, 
       DXL_CzyEmail ) 
    SELECT
       @ustalony_id, 
       DXL_DORID, 
       DXL_LOKID, 
       DXL_OPRID, 
       DXL_CzyUsuniete, 
       DXL_CzyEmail 
    FROM #DXL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'DXL_DORxLOK'

END
";
            // Returned with _Name, _Typ and _Text set; the trigger takes effect only when a caller
            // runs _Text against the database.
            return TriggerToRebuild;
        }
    }
}
