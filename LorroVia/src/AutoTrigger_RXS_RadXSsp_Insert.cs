/*
 * Describes an INSTEAD OF INSERT trigger on RXS_RadXSsp as a DBStoredObject, which
 * CreateStoredObject returns with its name, a type value and its T-SQL text. For connections whose
 * APP_NAME() is not one of the three service names, the T-SQL rejects IDs that already exist and
 * NULL RXS_SSPID or RXS_RADID values. It then applies the head-office rule using the workstation
 * and metadata lookups. Rows are written one at a time through a cursor, and spTZM_ZapiszZmiane
 * runs once at the end with the table name.
 */
using TortaDor;

namespace LorroVia
{
	//Trigger operujący na tabeli RXS_RadXSsp przy wstawianiu rekordu
	public class AutoTrigger_RXS_RadXSsp_Insert
	{ 
		/// <summary>
		/// Only builds and returns a new object on each call; it runs no SQL itself.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject newtrigger = new DBStoredObject();
			newtrigger._Name = "AutoTrigger_RXS_RadXSsp_Insert";
			// The head-office rule refuses the whole insert only when all of its conditions hold:
			// the workstation found by HOST_NAME() has VSSP_CzyCentrala = 0, TAM_TabeleMetadane
			// marks the table as not two-way, not undeletable and to be sent, and the last
			// activity is earlier than DATEADD(month,11,GETDATE()). For example, a branch
			// workstation last active yesterday, with the table marked one-way, gets the 'tylko w
			// centrali' error and the caller's transaction is rolled back.
			newtrigger._Typ = DBStoredObjectTypes.TR;
			// @runCzyBylaZmianaIstotnychPol starts at 1 because every insert counts as a change,
			// so the head-office rule is checked once, before any row is written. Supplied IDs
			// that already exist are rejected. An ID that is NULL or <= 0 gets a new value from
			// spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
			// INSERTED, so it is inserted once, under its own ID. Unlike the update triggers,
			// this one does not check that RXS_SSPID or RXS_RADID exist in their tables.
			newtrigger._Text = @"
CREATE TRIGGER AutoTrigger_RXS_RadXSsp_Insert
ON RXS_RadXSsp
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXS_RadXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXS_RadXSsp'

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
    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i, RXS_RadXSsp x WHERE i.RXS_ID = x.RXS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i WHERE i.RXS_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RXS_SSPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXS_ID FROM INSERTED i WHERE i.RXS_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RXS_RADID.'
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
    WHERE TAM_TabelaNazwa = 'RXS_RadXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXS_ID FROM #RXS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXS_RadXSsp', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXS_RadXSsp with (ROWLOCK) (
       RXS_ID, 
       RXS_SSPID, 
       RXS_RADID, 
       RXS_CzyDomyslny, 
       RXS_CzyUkryty ) 
    SELECT
       @ustalony_id, 
       RXS_SSPID, 
       RXS_RADID, 
       RXS_CzyDomyslny, 
       RXS_CzyUkryty 
    FROM #RXS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXS_RadXSsp'

END
";
			// The cursor loop and the spTZM_ZapiszZmiane call sit outside the APP_NAME() block.
			// Service connections (S4HSerwis, S4HSerwisApp, SQLRemoting) therefore skip every
			// check but still get generated IDs for non-positive RXS_ID values and still have the
			// change recorded.
			return newtrigger;
		}
	}
}
