/*
 * Builds, as a stored-object record, the SQL Server text of an INSTEAD OF INSERT trigger on
 * SZN_SchematyZywieniaNaglowki that checks new rows, gives each one an ID and inserts them one at
 * a time. The checks, and the reads of workstation and table settings, run once per statement.
 * INSERTED is then copied into a numbered temporary table, which a cursor walks. Each pass settles
 * the row's ID and inserts that row. Outside service connections, each pass also writes an add
 * entry to the log.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Wyzwalacz stworzony automatycznie dla tabeli: SZN_SchematyZywieniaNaglowki
	/// </summary>
	public class AutoTrigger_SZN_SchematyZywieniaNaglowki_Insert
	{
		/// <summary>
		/// Returns a fresh object holding the trigger text; nothing in this method runs it. In the
		/// text, LEN ignores trailing spaces, so a Skrot or Nazwa made only of spaces counts as
		/// empty and is refused. The ID and Skrot checks join INSERTED to rows already stored, so a
		/// null SZN_ID never matches and goes on to get a new ID. A null SZN_ZDIID passes its
		/// existence check through the IS NOT NULL filter. The change flag starts at 1, so every
		/// insert counts as a change for the head-office rule.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// A new instance is made on each call, so no two callers share one.
			DBStoredObject _storedObject = new DBStoredObject();
			// The name repeats the one in the CREATE TRIGGER text; both are plain literals, so
			// renaming the trigger means changing the two together.
			_storedObject._Name = "AutoTrigger_SZN_SchematyZywieniaNaglowki_Insert";
			// Worked example: INSERTED IDs of null, -5 and 12 get row numbers 1 to 3 in no set
			// order. The first two each take a new ID from spPodajIDDlaTabeli, and the third keeps
			// 12. @ustalony_id is reset to NULL on every pass, so an ID from one row cannot carry
			// over to the next. Row numbers are needed because, with null or repeated IDs,
			// INSERTED has no key that picks out exactly one row.
			_storedObject._Typ = DBStoredObjectTypes.TR;
			// Connections named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip all checks and
			// the add log, but still get IDs assigned. An ID or Skrot already in the table, a null
			// or empty Skrot or Nazwa, or a ZDIID not in ZDI_ZywienieDiety rolls back the whole
			// batch. The head-office rule only stops non-central workstations whose table is neither
			// two-way nor undeletable. Rows with an ID of null or at most 0 take one from
			// spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
			// INSERTED, so it is inserted once, under its own ID. spTZM_ZapiszZmiane runs once after
			// the loop.
			_storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SZN_SchematyZywieniaNaglowki_Insert
ON SZN_SchematyZywieniaNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SZN_SchematyZywieniaNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SZN_SchematyZywieniaNaglowki'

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
    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i, SZN_SchematyZywieniaNaglowki x WHERE i.SZN_ID = x.SZN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE i.SZN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZN_ID from inserted i where len(i.SZN_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i, SZN_SchematyZywieniaNaglowki x WHERE i.SZN_Skrot = x.SZN_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE i.SZN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZN_ID FROM INSERTED i WHERE LEN(i.SZN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SZN_ZDIID FROM INSERTED i 
        WHERE SZN_ZDIID IS NOT NULL AND SZN_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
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
    WHERE TAM_TabelaNazwa = 'SZN_SchematyZywieniaNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SZN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SZN_ID FROM #SZN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SZN_SchematyZywieniaNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SZN_SchematyZywieniaNaglowki with (ROWLOCK) (
       SZN_ID, 
       SZN_Skrot, 
       SZN_Nazwa, 
       SZN_ZDIID, 
       SZN_Opis, 
       SZN_CzyDoZamawianaSurowcow ) 
    SELECT
       @ustalony_id, 
       SZN_Skrot, 
       SZN_Nazwa, 
       SZN_ZDIID, 
       SZN_Opis, 
       SZN_CzyDoZamawianaSurowcow 
    FROM #SZN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = SZN_Nazwa
        FROM #SZN_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'SZN_SchematyZywieniaNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SZN_SchematyZywieniaNaglowki'

END
";
			// For the log entry, @strObiekt is reset to an empty string on each pass before
			// SZN_Nazwa is read into it, so @strZapis reads for example 'Dodano [Dieta A] w tabeli
			// [SZN_SchematyZywieniaNaglowki]'. The operator and workstation IDs passed to
			// spLOG_ZapiszAuto come from the single STA lookup before the loop, and they stay NULL
			// when no workstation row matched HOST_NAME(). #SZN_Dodane is a local temporary table,
			// so SQL Server drops it when the trigger finishes.
			return _storedObject;
		}
	}
}
