/*
 * Returns a TortaDor.DBStoredObject with the name and CREATE TRIGGER text of an INSTEAD OF INSERT
 * trigger on WAK_WalutyKursy; this method does not execute the SQL. In the trigger, the checks run
 * in a fixed order and stop at the first failure: existing WAK_ID, NULL WAK_WALID, NULL WAK_Kurs,
 * NULL WAK_DataKursu, a WAK_WALID missing from WAL_Waluty, and finally the branch check. Rows that
 * pass are numbered into #WAK_Dodane, walked by a cursor, given their final ID and inserted one at
 * a time, and spTZM_ZapiszZmiane runs once afterwards.
 */
namespace LorroVia
{

	/// <summary>
	/// Only a static factory with no fields; the class name, _Name and the trigger name in _Text
	/// are the same string.
	/// </summary>
	public class AutoTrigger_WAK_WalutyKursy_Insert
	{
		/// <summary>
		/// Worked case for the text below: two rows with WAK_ID NULL get row numbers 1 and 2. Each
		/// triggers its own spPodajIDDlaTabeli call and is inserted with the value that call
		/// returns. WAK_NumerTabeliNBP is never checked and is copied as given. WAK_WALID, WAK_Kurs
		/// and WAK_DataKursu are checked for NULL only for callers outside the three service names.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			// A new object is built per call, so returned objects share no state.
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_WAK_WalutyKursy_Insert";
			// The branch check fires only when the station row has VSSP_CzyCentrala = 0 and the
			// metadata row has two-way sending off, sending on and TAM_CzyTabelaNieusuwalna = 0,
			// together with the activity-date condition. When either lookup finds no row, the
			// defaults stay and the insert is allowed.
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Validation runs only for applications other than the three service names, so those
			// callers skip the duplicate id, null field, currency link and branch checks. Rows
			// whose WAK_ID is null, zero or negative get an id from spPodajIDDlaTabeli, one call
			// per fetched row. Each row is matched back by its number in a numbered copy of
			// INSERTED, so it is inserted once, under its own ID. When rows share a positive id,
			// the duplicate check does not catch it, because it compares only against rows already
			// in the table.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_WAK_WalutyKursy_Insert
ON WAK_WalutyKursy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WAK_WalutyKursy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WAK_WalutyKursy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.WAK_ID FROM INSERTED i, WAK_WalutyKursy x WHERE i.WAK_ID = x.WAK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAK_ID FROM INSERTED i WHERE i.WAK_WALID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Waluta.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAK_ID FROM INSERTED i WHERE i.WAK_Kurs IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kurs.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAK_ID FROM INSERTED i WHERE i.WAK_DataKursu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Data.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WAK_WALID FROM INSERTED i 
        WHERE WAK_WALID IS NOT NULL AND WAK_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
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
    WHERE TAM_TabelaNazwa = 'WAK_WalutyKursy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #WAK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, WAK_ID FROM #WAK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'WAK_WalutyKursy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO WAK_WalutyKursy with (ROWLOCK) (
       WAK_ID, 
       WAK_WALID, 
       WAK_Kurs, 
       WAK_DataKursu, 
       WAK_NumerTabeliNBP ) 
    SELECT
       @ustalony_id, 
       WAK_WALID, 
       WAK_Kurs, 
       WAK_DataKursu, 
       WAK_NumerTabeliNBP 
    FROM #WAK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'WAK_WalutyKursy'

END
";
			// #WAK_Dodane is created inside the trigger, so it is dropped when the trigger
			// finishes, and each firing starts with a new copy of INSERTED.
			return (dbObj);
		}
	}
}
