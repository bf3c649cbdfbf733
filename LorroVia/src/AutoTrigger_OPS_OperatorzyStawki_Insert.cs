/*
 * Builds the SQL text of an INSTEAD OF INSERT trigger on OPS_OperatorzyStawki, wraps it in a
 * DBStoredObject and returns it without running it. Inside the trigger, steps run in a fixed
 * order. The validation checks and the head-office block come first. Then INSERTED is copied into
 * the numbered temp table #OPS_Dodane, a local cursor walks that table to settle each row's ID and
 * insert it, and spTZM_ZapiszZmiane is called last. Every check ends with ROLLBACK TRAN and RETURN
 * before the cursor opens, so a single bad row stops the whole statement and no row of it is
 * written.
 */
using TortaDor;

namespace LorroVia
{
    // OPS_OperatorzyStawki
    public class AutoTrigger_OPS_OperatorzyStawki_Insert
    {
        /// <summary>
        /// Builds the INSTEAD OF INSERT trigger for OPS_OperatorzyStawki. Operator, DataOd and
        /// Stawka must be non-null, and OPRID and SPOID must exist in their parent tables. These
        /// checks and the head-office-only block are skipped for APP_NAME() values S4HSerwis,
        /// S4HSerwisApp and SQLRemoting.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only the name, type and text of this object are set below, and any other member of
            // DBStoredObject keeps whatever its constructor gives it.
            DBStoredObject obj = new DBStoredObject();
            // This is the same string as the name after CREATE TRIGGER in the text below. Renaming
            // one without the other leaves the object's name and the trigger that the text creates
            // out of step.
            obj._Name = "AutoTrigger_OPS_OperatorzyStawki_Insert";
            // For an INSERT of two rows with OPS_ID 0 and 57, row 1 gets its ID from
            // spPodajIDDlaTabeli and row 2 is written as 57. OPS_SPOID and OPS_DataDo may be null,
            // because only non-null SPOID values are checked against SPO_StanowiskaPracyOperatorow
            // and DataDo is copied without a check. The inner INSERT names its six columns
            // explicitly, so a column later added to the table must be added to both that list and
            // its SELECT, or new rows get the column's default or null.
            obj._Typ         = DBStoredObjectTypes.TR;
            // IDs of 0 or less, or null, are replaced by spPodajIDDlaTabeli per row. Each row
            // is matched back by its number in a numbered copy of INSERTED, so it is inserted
            // once, under its own ID. The DATEADD(month,11,GETDATE()) test passes for any
            // activity date earlier than eleven months ahead, so nearly every workstation row
            // triggers the block when the flags match. spTZM_ZapiszZmiane runs once after all
            // rows, even when INSERTED is empty.
            obj._Text        = @"
CREATE TRIGGER AutoTrigger_OPS_OperatorzyStawki_Insert
ON OPS_OperatorzyStawki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OPS_OperatorzyStawki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OPS_OperatorzyStawki'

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
    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i, OPS_OperatorzyStawki x WHERE i.OPS_ID = x.OPS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i WHERE i.OPS_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i WHERE i.OPS_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Od dnia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OPS_ID FROM INSERTED i WHERE i.OPS_Stawka IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stawka godz..'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPS_OPRID FROM INSERTED i 
        WHERE OPS_OPRID IS NOT NULL AND OPS_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OPS_SPOID FROM INSERTED i 
        WHERE OPS_SPOID IS NOT NULL AND OPS_SPOID NOT IN (SELECT SPO_ID FROM SPO_StanowiskaPracyOperatorow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SPO_StanowiskaPracyOperatorow.'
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
    WHERE TAM_TabelaNazwa = 'OPS_OperatorzyStawki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OPS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OPS_ID FROM #OPS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OPS_OperatorzyStawki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OPS_OperatorzyStawki with (ROWLOCK) (
       OPS_ID, 
       OPS_OPRID, 
       OPS_SPOID, 
       OPS_DataOd, 
       OPS_DataDo, 
       OPS_Stawka ) 
    SELECT
       @ustalony_id, 
       OPS_OPRID, 
       OPS_SPOID, 
       OPS_DataOd, 
       OPS_DataDo, 
       OPS_Stawka 
    FROM #OPS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OPS_OperatorzyStawki'

END
";
            // Returns the filled object. Creating the trigger in a database is left to whoever
            // receives it.
            return obj;
        }
    }
}
