/*
 * Builds the descriptor for an INSTEAD OF INSERT trigger on RXM_RecXMag. The trigger validates the
 * whole batch, copies INSERTED into a numbered temporary table, inserts its rows one at a time
 * through a cursor, and calls spTZM_ZapiszZmiane once at the end. When APP_NAME() is S4HSerwis,
 * S4HSerwisApp or SQLRemoting, every check is skipped, but rows are still inserted and get IDs the
 * same way.
 */
namespace LorroVia
{
    public class AutoTrigger_RXM_RecXMag_Insert
    {
        /// <summary>
        /// The duplicate check compares INSERTED only with rows already stored in RXM_RecXMag. The
        /// final rule runs once for the whole batch, not per row, and its change flag starts at 1.
        /// An insert is therefore refused whenever VSSP_CzyCentrala, TAM_CzyWysylkaDwukierunkowa
        /// and TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, and the activity date is
        /// before today plus 11 months.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // ROW_NUMBER uses ORDER BY (SELECT NULL), so the order in which rows receive generated
            // IDs is not fixed. For a batch with RXM_ID values 0, 12 and NULL, two rows get IDs
            // from spPodajIDDlaTabeli and the row with 12 keeps it. @ustalony_id is reset to NULL
            // before each row.
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_RXM_RecXMag_Insert";
            // If no workstation matches HOST_NAME() or no TAM_TabeleMetadane row exists for the
            // table, the defaults of 1 for @runCzyCentrala and @runCzyWysylkaDwukierunkowa stop
            // the final rule from firing.
            dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Checks run in this order: duplicate ID, null RXM_RENID, null RXM_OdDnia, then the
            // foreign keys, then the head-office rule. A null RXM_MAGID passes, because only non-
            // null values are looked up in MAG_Magazyny. Rows with an ID of zero or less, or a
            // null ID, get a new ID from spPodajIDDlaTabeli, one per cursor row. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_RXM_RecXMag_Insert
ON RXM_RecXMag
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXM_RecXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXM_RecXMag'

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
    IF EXISTS (SELECT i.RXM_ID FROM INSERTED i, RXM_RecXMag x WHERE i.RXM_ID = x.RXM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXM_ID FROM INSERTED i WHERE i.RXM_RENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Receptura.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXM_ID FROM INSERTED i WHERE i.RXM_OdDnia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Od dnia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXM_RENID FROM INSERTED i 
        WHERE RXM_RENID IS NOT NULL AND RXM_RENID NOT IN (SELECT REN_ID FROM REN_RecepturyNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem REN_RecepturyNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXM_MAGID FROM INSERTED i 
        WHERE RXM_MAGID IS NOT NULL AND RXM_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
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
    WHERE TAM_TabelaNazwa = 'RXM_RecXMag' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXM_ID FROM #RXM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXM_RecXMag', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXM_RecXMag with (ROWLOCK) (
       RXM_ID, 
       RXM_RENID, 
       RXM_MAGID, 
       RXM_OdDnia ) 
    SELECT
       @ustalony_id, 
       RXM_RENID, 
       RXM_MAGID, 
       RXM_OdDnia 
    FROM #RXM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXM_RecXMag'

END
";
            // #RXM_Dodane is a local temporary table created inside the trigger, so SQL Server
            // drops it when the trigger finishes.
            return dbStoredObject;
        }
    }
}
