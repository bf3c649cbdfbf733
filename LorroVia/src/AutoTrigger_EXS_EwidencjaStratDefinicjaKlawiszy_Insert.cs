/*
 * Builds a DBStoredObject holding an INSTEAD OF INSERT trigger for
 * EXS_EwidencjaStratDefinicjaKlawiszy that validates the new rows, assigns missing IDs and then
 * performs the insert itself. Unless APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the
 * trigger first checks IDs, required fields and links, and then may refuse the insert at a branch
 * workstation. Any failed check raises severity 16, rolls back and returns, so no row of the
 * statement is stored. Rows are then inserted one by one through a cursor, and spTZM_ZapiszZmiane
 * is called once for the table at the end.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Insert
    {
        /// <summary>
        /// Each call returns a new object. The trigger text is a fixed string with no values built
        /// in from C#.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Validation runs in a fixed order, and the first failure decides the message: an ID
            // already in the table, null EXS_STAID, null EXS_Nr, EXS_Nr below 1, then links to
            // STA, ESR, ART, KAT, EST and OBR. Because the trigger runs instead of the insert,
            // INSERTED rows are not in the table yet, so an ID match means an existing row. A null
            // link passes its check, but a null EXS_STAID has already been rejected.
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // _Name repeats the identifier in the CREATE TRIGGER line. The table name is also
            // hard-coded in the messages, the TAM lookup, the ID request and the change record.
            dbObj._Name = @"AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Insert";
            // The workstation query takes the most recently active STA row whose
            // STA_NazwaKomputera equals HOST_NAME(). A missing TAM_TabeleMetadane row leaves
            // @runCzyWysylkaDwukierunkowa at 1, so the branch block stays off.
            // @runCzyBylaZmianaIstotnychPol is set to 1 and never changed, so that term always
            // holds. A null last-activity date becomes GETDATE(), and the date term holds for any
            // activity date earlier than eleven months from now; for example, activity yesterday
            // passes it.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The branch block only fires when the workstation for HOST_NAME() belongs to a non-
            // head-office sales point. The table metadata must also mark it as one-way, deletable
            // and sent. If no workstation row is found, the defaults keep @runCzyCentrala at 1, so
            // nothing is blocked. A row with ID 0, null or negative gets a new ID from
            // spPodajIDDlaTabeli, one row at a time. Each row is matched back by its number in a
            // numbered copy of INSERTED, so it is inserted once, under its own ID. EXS_Nr must be
            // 1 or more; 0 is rejected.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_EXS_EwidencjaStratDefinicjaKlawiszy_Insert
ON EXS_EwidencjaStratDefinicjaKlawiszy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'EXS_EwidencjaStratDefinicjaKlawiszy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'EXS_EwidencjaStratDefinicjaKlawiszy'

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
    IF EXISTS (SELECT i.EXS_ID FROM INSERTED i, EXS_EwidencjaStratDefinicjaKlawiszy x WHERE i.EXS_ID = x.EXS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EXS_ID FROM INSERTED i WHERE i.EXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EXS_ID FROM INSERTED i WHERE i.EXS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.EXS_ID FROM INSERTED i WHERE i.EXS_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EXS_STAID FROM INSERTED i 
        WHERE EXS_STAID IS NOT NULL AND EXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EXS_ESRID FROM INSERTED i 
        WHERE EXS_ESRID IS NOT NULL AND EXS_ESRID NOT IN (SELECT ESR_ID FROM ESR_EwidencjaStratRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ESR_EwidencjaStratRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EXS_ARTID FROM INSERTED i 
        WHERE EXS_ARTID IS NOT NULL AND EXS_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EXS_KATID FROM INSERTED i 
        WHERE EXS_KATID IS NOT NULL AND EXS_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EXS_ESTID FROM INSERTED i 
        WHERE EXS_ESTID IS NOT NULL AND EXS_ESTID NOT IN (SELECT EST_ID FROM EST_EwidencjaStratTypyStrat))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EST_EwidencjaStratTypyStrat.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.EXS_OBRID FROM INSERTED i 
        WHERE EXS_OBRID IS NOT NULL AND EXS_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'EXS_EwidencjaStratDefinicjaKlawiszy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #EXS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, EXS_ID FROM #EXS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'EXS_EwidencjaStratDefinicjaKlawiszy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO EXS_EwidencjaStratDefinicjaKlawiszy with (ROWLOCK) (
       EXS_ID, 
       EXS_STAID, 
       EXS_ESRID, 
       EXS_ARTID, 
       EXS_KATID, 
       EXS_ESTID, 
       EXS_Opis, 
       EXS_Nr, 
       EXS_OBRID ) 
    SELECT
       @ustalony_id, 
       EXS_STAID, 
       EXS_ESRID, 
       EXS_ARTID, 
       EXS_KATID, 
       EXS_ESTID, 
       EXS_Opis, 
       EXS_Nr, 
       EXS_OBRID 
    FROM #EXS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'EXS_EwidencjaStratDefinicjaKlawiszy'

END
";
            // The insert loop runs for every caller, including the three skipped applications. Two
            // rows with EXS_ID 0 get row numbers 1 and 2, and each receives its own new ID, while
            // EXS_ID 57 is stored as 57. The insert back into the same table does not fire this
            // INSTEAD OF trigger again. spTZM_ZapiszZmiane runs once after the cursor is closed
            // and deallocated, even when INSERTED is empty.
            return dbObj;
        }
    }
}
