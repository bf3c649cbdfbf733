/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ARC_ArtykulyCechy, so the SQL inside
 * decides which rows reach the table and under which IDs. Callers other than the three service
 * applications named in the text are checked first. Any failed rule raises an error at severity
 * 16, rolls back the whole transaction and returns before any row is written. Rows that pass are
 * copied one by one, and for non-service callers each copied row is logged. CreateStoredObject
 * only fills the object and does not run the text.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// For the service applications the whole check block is skipped and no log entry is written,
    /// but rows are still copied in and given IDs. Log entries use the name of the copied row, type
    /// 2, operation 1 and the new ID as key. Operator and station come from the most recently
    /// active STA_Stanowiska row whose computer name equals HOST_NAME().
    /// </summary>
    public class AutoTrigger_ARC_ArtykulyCechy_Insert
    {
        /// <summary>
        /// The last check blocks the insert with a "central only" message when four things hold:
        /// the station is not central, the TAM_TabeleMetadane row for this table says not two-way,
        /// deletable and sent, and the activity date is before eleven months from now. The flags
        /// start as central = 1, two-way = 1, not undeletable and send = 1. A missing station row
        /// or a missing metadata row leaves a flag at its default, so the check does not fire. A
        /// NULL activity date counts as now.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            // The name repeats the one in the CREATE TRIGGER statement below; changing one without
            // the other leaves them out of step.
            dbObj._Name = "AutoTrigger_ARC_ArtykulyCechy_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Checks run in this order and stop at the first failure: ID already in the table,
            // NULL number, number below 1, number already used, NULL symbol, empty symbol, symbol
            // already used, NULL name, empty name. Duplicates are tested against rows already
            // stored, by joining INSERTED with the table. For example, a row with a fresh ID and
            // number 0 fails at the third check. The empty checks use LEN, which ignores trailing
            // spaces, so a symbol made only of spaces counts as empty.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ARC_ArtykulyCechy_Insert
ON ARC_ArtykulyCechy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARC_ArtykulyCechy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARC_ArtykulyCechy'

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
    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i, ARC_ArtykulyCechy x WHERE i.ARC_ID = x.ARC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i, ARC_ArtykulyCechy x WHERE i.ARC_Nr = x.ARC_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID from inserted i where len(i.ARC_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i, ARC_ArtykulyCechy x WHERE i.ARC_Skrot = x.ARC_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE i.ARC_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARC_ID FROM INSERTED i WHERE LEN(i.ARC_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'ARC_ArtykulyCechy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @wiersz BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS WierszNr, * INTO #Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT WierszNr, ARC_ID FROM #Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @wiersz, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ARC_ArtykulyCechy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ARC_ArtykulyCechy with (ROWLOCK) (
       ARC_ID, 
       ARC_Nr, 
       ARC_Skrot, 
       ARC_Nazwa, 
       ARC_CzyKalkulowac, 
       ARC_CzyCechaTypuAlergen, 
       ARC_CzywartoscProcentowa, 
       ARC_CzyPrezentowacNaLiscieDokumentow, 
       ARC_CzyPrezentowacNaWydrukach, 
       ARC_NumerZewnetrzny, 
       ARC_JM ) 
    SELECT
       @ustalony_id, 
       ARC_Nr, 
       ARC_Skrot, 
       ARC_Nazwa, 
       ARC_CzyKalkulowac, 
       ARC_CzyCechaTypuAlergen, 
       ARC_CzywartoscProcentowa, 
       ARC_CzyPrezentowacNaLiscieDokumentow, 
       ARC_CzyPrezentowacNaWydrukach, 
       ARC_NumerZewnetrzny, 
       ARC_JM 
    FROM #Dodane 
    WHERE WierszNr = @wiersz

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ARC_Nazwa
        FROM #Dodane 
        WHERE WierszNr = @wiersz

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ARC_ArtykulyCechy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane
DROP TABLE #Dodane

exec dbo.spTZM_ZapiszZmiane 'ARC_ArtykulyCechy'

END
";
            // Rows are copied one at a time through the cursor. An ID that is NULL or zero or less
            // is replaced by spPodajIDDlaTabeli. Each row is numbered in a temporary copy, so
            // each loop pass copies exactly one row under its own ID.
            // spTZM_ZapiszZmiane runs once after the loop, even for service callers.
            return dbObj;
        }
    }
}
