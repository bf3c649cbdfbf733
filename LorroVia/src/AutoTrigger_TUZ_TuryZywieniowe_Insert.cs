/*
 * Builds the database object for an INSTEAD OF INSERT trigger on TUZ_TuryZywieniowe: the method
 * only fills _Name, _Typ and _Text and returns it, so nothing here runs the SQL. Inside the
 * trigger, connections whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip the whole
 * validation block, including the duplicate-ID, number, name, POS_Posilki link and central-only
 * checks. Rows that pass are then copied one at a time into the table, with IDs assigned where
 * needed, and a single change record is written at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Class for creating the trigger AutoTrigger_TUZ_TuryZywieniowe_Insert on TUZ_TuryZywieniowe table
    /// </summary>
    public class AutoTrigger_TUZ_TuryZywieniowe_Insert
    {
        /// <summary>
        /// Method for creating the trigger
        /// </summary>
        /// <returns>Trigger S4HdbObject class</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // The trigger runs INSTEAD OF INSERT; checks run in order and the first failure raises
            // an error, rolls back and returns, so later checks never report.
            DBStoredObject dbStoredObject = new DBStoredObject();

            // The central-only check reads the workstation matching HOST_NAME() with the latest
            // activity and the TAM_TabeleMetadane row for this table; when either query finds
            // nothing, the defaults set earlier stay, and since @runCzyCentrala starts at 1 the
            // insert is then allowed. A workstation with VSSP_CzyCentrala = 0, all three TAM flags
            // matching and a last activity of yesterday fails the check, because yesterday is
            // earlier than eleven months from now; a null activity date is replaced by getdate()
            // and passes the date test the same way.
            dbStoredObject._Name = "AutoTrigger_TUZ_TuryZywieniowe_Insert";
            // The rows are numbered with ROW_NUMBER into #TUZ_Dodane so the cursor can pick out
            // each row even when several share a null or equal TUZ_ID. For each row, an ID that is
            // null or at most 0 gets a new value from spPodajIDDlaTabeli, while a positive one
            // such as 57 is kept as given. Only the seven listed columns are copied, so any other
            // column in the inserted rows is not written by this trigger.
            dbStoredObject._Typ = DBStoredObjectTypes.TR; 
            // TUZ_Nr must be non-null, at least 1 and not yet in the table. Two new rows sharing a
            // number in the same insert are not compared with each other, only with existing rows.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_TUZ_TuryZywieniowe_Insert
ON TUZ_TuryZywieniowe
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TUZ_TuryZywieniowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TUZ_TuryZywieniowe'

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
    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i, TUZ_TuryZywieniowe x WHERE i.TUZ_ID = x.TUZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i, TUZ_TuryZywieniowe x WHERE i.TUZ_Nr = x.TUZ_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE i.TUZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TUZ_ID FROM INSERTED i WHERE LEN(i.TUZ_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.TUZ_POSID FROM INSERTED i 
        WHERE TUZ_POSID IS NOT NULL AND TUZ_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'TUZ_TuryZywieniowe' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TUZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TUZ_ID FROM #TUZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TUZ_TuryZywieniowe', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO TUZ_TuryZywieniowe with (ROWLOCK) (
       TUZ_ID, 
       TUZ_Nr, 
       TUZ_Nazwa, 
       TUZ_POSID, 
       TUZ_IloscStolikow, 
       TUZ_GodzinaOd, 
       TUZ_GodzianDo ) 
    SELECT
       @ustalony_id, 
       TUZ_Nr, 
       TUZ_Nazwa, 
       TUZ_POSID, 
       TUZ_IloscStolikow, 
       TUZ_GodzinaOd, 
       TUZ_GodzianDo 
    FROM #TUZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TUZ_TuryZywieniowe'

END
";
            // spTZM_ZapiszZmiane runs once after all rows are inserted, to record the change to
            // TUZ_TuryZywieniowe.
            return dbStoredObject;
        }

    }
}
