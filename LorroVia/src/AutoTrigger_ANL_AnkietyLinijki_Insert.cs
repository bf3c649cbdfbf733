/*
 * Produces the stored definition of an INSTEAD OF INSERT trigger that replaces the caller's insert
 * into ANL_AnkietyLinijki. When APP_NAME() is not one of the three service names, the trigger
 * first validates the whole Inserted set and may refuse the statement for a branch station.
 * Service sessions go straight to the copy. Each row is then written from a numbered temp table
 * into the real table one row at a time, with its ID resolved per row. After the loop,
 * spTZM_ZapiszZmiane is called once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Installs an INSTEAD OF INSERT trigger that inserts rows one row at a time. A null or
    /// non-positive ANL_ID is replaced by an ID from spPodajIDDlaTabeli. Nothing in the trigger
    /// makes that ID unique or checks it against existing rows.
    /// </summary>
    public class AutoTrigger_ANL_AnkietyLinijki_Insert
    {
        /// <summary>
        /// Each call returns a new DBStoredObject with only the name, type TR and script text set.
        /// </summary>
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            // This name matches the trigger name in the script's CREATE TRIGGER statement.
            storedObject._Name = "AutoTrigger_ANL_AnkietyLinijki_Insert";
            // The script reads VSSP_CzyCentrala from the most recently active STA_Stanowiska row
            // whose STA_NazwaKomputera equals HOST_NAME(). If no row matches, @runCzyCentrala
            // keeps its default of 1, so the head-office refusal cannot fire. A missing
            // TAM_TabeleMetadane row likewise leaves two-way sending at 1.
            // @runCzyBylaZmianaIstotnychPol starts at 1 because every inserted row counts as a
            // change. The refusal needs all of these: a branch station, one-way sending, a
            // deletable table, sending on, and an activity date earlier than eleven months from
            // now.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The script checks ID clashes, required fields and the ANN_AnkietyNaglowki parent
            // before it resolves the station. It raises severity 16 and rolls back on the first
            // failure.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ANL_AnkietyLinijki_Insert
ON ANL_AnkietyLinijki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ANL_AnkietyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ANL_AnkietyLinijki'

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
    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i, ANL_AnkietyLinijki x WHERE i.ANL_ID = x.ANL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_ANNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>ID nagłówka.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_Pytanie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Treść pytania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_ZakresOdpowiedziOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zakres odpowiedzi od.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_ZakresOdpowiedziDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zakres odpowiedzi do.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANL_ID FROM INSERTED i WHERE i.ANL_CzyOdpowiedzOpisowa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czy możliwe pole opisowe ?.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ANL_ANNID FROM INSERTED i 
        WHERE ANL_ANNID IS NOT NULL AND ANL_ANNID NOT IN (SELECT ANN_ID FROM ANN_AnkietyNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ANN_AnkietyNaglowki.'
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
    WHERE TAM_TabelaNazwa = 'ANL_AnkietyLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr INT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS Dodane_Nr, ANL_ID, ANL_ANNID, ANL_Pytanie, ANL_ZakresOdpowiedziOd, ANL_ZakresOdpowiedziDo, ANL_CzyOdpowiedzOpisowa INTO #Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT Dodane_Nr, ANL_ID FROM #Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ANL_AnkietyLinijki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ANL_AnkietyLinijki with (ROWLOCK) (
       ANL_ID, 
       ANL_ANNID, 
       ANL_Pytanie, 
       ANL_ZakresOdpowiedziOd, 
       ANL_ZakresOdpowiedziDo, 
       ANL_CzyOdpowiedzOpisowa ) 
    SELECT
       @ustalony_id, 
       ANL_ANNID, 
       ANL_Pytanie, 
       ANL_ZakresOdpowiedziOd, 
       ANL_ZakresOdpowiedziDo, 
       ANL_CzyOdpowiedzOpisowa 
    FROM #Dodane 
    WHERE Dodane_Nr = @nr

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane
DROP TABLE #Dodane

exec dbo.spTZM_ZapiszZmiane 'ANL_AnkietyLinijki'

END
";

            // The script ends with the row loop. ROW_NUMBER gives each Inserted row a Dodane_Nr,
            // so the cursor can pick out a single row even when ANL_ID values are null or
            // repeated. For example, inserting rows with IDs 17, 0 and NULL keeps 17 and calls
            // spPodajIDDlaTabeli twice, once for each of the other rows. An empty Inserted set
            // skips the loop, but spTZM_ZapiszZmiane is still called.
            return storedObject;
        }
    }
}
