/*
 * Builds a DBStoredObject holding the SQL for an INSTEAD OF INSERT trigger on
 * FPN_FormyPlatnosciNominaly. Callers whose APP_NAME is not one of the three listed go through
 * validation first. Every caller then has its rows inserted by the trigger itself, one at a time,
 * with IDs assigned where needed. After that, spTZM_ZapiszZmiane runs once for the whole
 * statement. Any rejection raises a severity 16 error, rolls back and returns before a row is
 * inserted.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_FPN_FormyPlatnosciNominaly_Insert
	{
        /// <summary>
        /// Returns a new object on every call and keeps no shared state, so it can be called
        /// whenever the trigger definition is needed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            // The stored name matches the trigger name in the CREATE TRIGGER text below.
            SO._Name = "AutoTrigger_FPN_FormyPlatnosciNominaly_Insert";
            SO._Typ = DBStoredObjectTypes.TR;
            // The ID clash check, both NULL checks and the FPL_FormyPlatnosci reference check all
            // run before the workstation rule. If HOST_NAME has no STA_Stanowiska row,
            // @runCzyCentrala stays 1 and the rule never fires; a missing TAM_TabeleMetadane row
            // leaves @runCzyWysylkaDwukierunkowa at 1 with the same effect. Rows are numbered into
            // #FPN_Dodane because FPN_ID cannot pick out one row. For example, two rows sent with
            // FPN_ID 0 become rows 1 and 2, and each gets its own ID from spPodajIDDlaTabeli,
            // while a row sent with 42 keeps 42. SQL Server does not fire this INSTEAD OF trigger
            // again for its own insert.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_FPN_FormyPlatnosciNominaly_Insert
ON FPN_FormyPlatnosciNominaly
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FPN_FormyPlatnosciNominaly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FPN_FormyPlatnosciNominaly'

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
    IF EXISTS (SELECT i.FPN_ID FROM INSERTED i, FPN_FormyPlatnosciNominaly x WHERE i.FPN_ID = x.FPN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPN_ID FROM INSERTED i WHERE i.FPN_FPLID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola FPN_FPLID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.FPN_ID FROM INSERTED i WHERE i.FPN_Nominal IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola FPN_Nominal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.FPN_FPLID FROM INSERTED i 
        WHERE FPN_FPLID IS NOT NULL AND FPN_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'FPN_FormyPlatnosciNominaly' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #FPN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, FPN_ID FROM #FPN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'FPN_FormyPlatnosciNominaly', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO FPN_FormyPlatnosciNominaly with (ROWLOCK) (
       FPN_ID, 
       FPN_FPLID, 
       FPN_Nominal ) 
    SELECT
       @ustalony_id, 
       FPN_FPLID, 
       FPN_Nominal 
    FROM #FPN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'FPN_FormyPlatnosciNominaly'

END
";
            return SO;
        }
    }
}
