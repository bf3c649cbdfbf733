/*
 * Builds the definition of an INSTEAD OF INSERT trigger that performs inserts into TRA_Trasy
 * itself. For connections other than S4HSerwis, S4HSerwisApp and SQLRemoting, it validates the new
 * rows and applies the central-office rule, aborting with RAISERROR and ROLLBACK at the first
 * failure. Every connection then goes through a cursor over a numbered temp copy of INSERTED,
 * which fixes each row's ID and inserts the rows one at a time. The trigger ends by calling
 * spTZM_ZapiszZmiane for the table.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_TRA_Trasy_Insert
	{
		/// <summary>
		/// Returns a new object holding the trigger name, the type value TR and the T-SQL text; the
		/// method itself runs no SQL.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			// Only TRA_ID, TRA_Nr, TRA_Nazwa and TRA_CzyZablokowany are copied into TRA_Trasy from
			// each inserted row, with TRA_ID replaced by the ID the loop fixed.
			storedObject._Name = "AutoTrigger_TRA_Trasy_Insert";
			// The checks run in this order: an ID already stored, a TRA_Nr below 1, a TRA_Nr
			// already stored, a NULL TRA_Nazwa, a name whose LEN is 0, then a name already stored.
			// LEN ignores trailing spaces, so a name made only of spaces is refused as empty. The
			// central-office rule runs after these checks. It refuses when the station is not
			// central, two-way sending is off, the table is not marked non-deletable, sending is
			// on and the last activity is before now plus 11 months. Defaults of 1 for CzyCentrala
			// and for two-way sending keep it from firing when no station or metadata row is
			// found.
			storedObject._Typ = DBStoredObjectTypes.TR;
			// A TRA_ID that is null or at most 0 gets a new value from spPodajIDDlaTabeli. For
			// example, inserting IDs 0 and 15 stores a generated ID plus 15. Each row is
			// matched back by its number in a numbered copy of INSERTED, so it is inserted
			// once, under its own ID. Service connections skip all validation, but they still
			// go through ID assignment.
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_TRA_Trasy_Insert
ON TRA_Trasy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TRA_Trasy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TRA_Trasy'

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
    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i, TRA_Trasy x WHERE i.TRA_ID = x.TRA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE i.TRA_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i, TRA_Trasy x WHERE i.TRA_Nr = x.TRA_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE i.TRA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa trasy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i WHERE LEN(i.TRA_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TRA_ID FROM INSERTED i, TRA_Trasy x WHERE i.TRA_Nazwa = x.TRA_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'TRA_Trasy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TRA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TRA_ID FROM #TRA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TRA_Trasy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO TRA_Trasy with (ROWLOCK) (
       TRA_ID, 
       TRA_Nr, 
       TRA_Nazwa, 
       TRA_CzyZablokowany ) 
    SELECT
       @ustalony_id, 
       TRA_Nr, 
       TRA_Nazwa, 
       TRA_CzyZablokowany 
    FROM #TRA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TRA_Trasy'

END
";
			return storedObject;
		}
	}
}
