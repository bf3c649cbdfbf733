/*
 * Returns the definition of an INSTEAD OF INSERT trigger on TNP_TabeleNazwyPrzyjazne. The trigger
 * checks the new rows, refuses branch edits and then inserts each row itself with a settled ID.
 * The checks and the branch test run only when APP_NAME() is not one of the three service names.
 * For those service callers, rows go straight to the insert loop. Each refusal raises severity 16,
 * rolls back the transaction and returns, so one bad row stops every row in the statement.
 * spTZM_ZapiszZmiane runs once per statement after the loop, even when INSERTED is empty.
 */
namespace LorroVia
{
	using TortaDor;

	public class AutoTrigger_TNP_TabeleNazwyPrzyjazne_Insert
	{
		/// <summary>
		/// Each call builds a new DBStoredObject that holds the name, kind and SQL text, so no
		/// instance is shared between calls.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// Metadata is read from TAM_TabeleMetadane by the table's full name, and only the
			// first row found is used. If no row exists, the two-way default of 1 keeps the branch
			// check from refusing.
			DBStoredObject _result = new DBStoredObject();
			_result._Name = "AutoTrigger_TNP_TabeleNazwyPrzyjazne_Insert";
			// The workstation row is chosen by HOST_NAME(), newest activity first. If none
			// matches, the preset head-office flag of 1 stays and nothing is refused. A missing
			// activity date becomes getdate(), which is always earlier than eleven months ahead,
			// so that term only lets through a stored date at least eleven months in the future.
			// LEN ignores trailing spaces, so a name of three spaces gives 0 and is refused as
			// empty.
			_result._Typ  = DBStoredObjectTypes.TR;
			// The branch-edit flag starts at 1 here, so every insert counts as a change to head-
			// office data. The trigger blocks IDs that already exist, a null or empty name and a
			// null friendly name. A null, zero or negative TNP_ID gets a new ID from
			// spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
			// INSERTED, so it is inserted once, under its own ID. Two rows with the same positive
			// ID pass the existence check, because the table is checked before any of them is
			// written.
			_result._Text = @"
CREATE TRIGGER AutoTrigger_TNP_TabeleNazwyPrzyjazne_Insert
ON TNP_TabeleNazwyPrzyjazne
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TNP_TabeleNazwyPrzyjazne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TNP_TabeleNazwyPrzyjazne'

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
    IF EXISTS (SELECT i.TNP_ID FROM INSERTED i, TNP_TabeleNazwyPrzyjazne x WHERE i.TNP_ID = x.TNP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TNP_ID FROM INSERTED i WHERE i.TNP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa pola.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TNP_ID FROM INSERTED i WHERE LEN(i.TNP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TNP_ID FROM INSERTED i WHERE i.TNP_Przyjazna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa przyjazna.'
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
    WHERE TAM_TabelaNazwa = 'TNP_TabeleNazwyPrzyjazne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #TNP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, TNP_ID FROM #TNP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'TNP_TabeleNazwyPrzyjazne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO TNP_TabeleNazwyPrzyjazne with (ROWLOCK) (
       TNP_ID, 
       TNP_Nazwa, 
       TNP_Przyjazna ) 
    SELECT
       @ustalony_id, 
       TNP_Nazwa, 
       TNP_Przyjazna 
    FROM #TNP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'TNP_TabeleNazwyPrzyjazne'

END
";
			// Nothing here runs the SQL; the returned object only carries the text.
			return _result;
		}
	}
}
