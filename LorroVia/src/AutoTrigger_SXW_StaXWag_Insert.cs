/*
 * Builds the SQL text of an INSTEAD OF INSERT trigger for SXW_StaXWag, in which the trigger writes
 * the rows itself. The text is wrapped in a DBStoredObject and returned without touching the
 * database. In the SQL, connections other than the three service applications are checked first.
 * Any failed check raises an error and rolls back the transaction before any row is written. After
 * the checks, INSERTED is copied into a numbered temporary table, and a cursor inserts each row
 * separately under its final ID. spTZM_ZapiszZmiane is called once at the end.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Wyzwalacz stworzony automatycznie dla tabeli: SXW_StaXWag
	/// </summary>
	public class AutoTrigger_SXW_StaXWag_Insert
	{
		/// <summary>
		/// Returns the INSTEAD OF INSERT trigger for SXW_StaXWag; every column to keep must appear
		/// in its INSERT list.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// Each call creates a new object, so changes a caller makes to one result do not carry
			// over to later calls.
			DBStoredObject _storedObject = new DBStoredObject();
			// _Name repeats the trigger name from the CREATE TRIGGER statement in _Text. The two
			// are set separately, so renaming one does not rename the other.
			_storedObject._Name = "AutoTrigger_SXW_StaXWag_Insert";
			// In the SQL, the run flags start as central, two-way and changed. A host name with no
			// matching STA_Stanowiska row therefore passes the head-office check, and so does a
			// table with no TAM_TabeleMetadane row. If the host has several rows, the one with the
			// latest STA_DataOstatniejAktywnosci decides. A null activity date becomes GETDATE(),
			// which is earlier than eleven months ahead, so that part of the rule holds. Because
			// the changed flag starts at 1, every insert from a matching workstation counts as a
			// change.
			_storedObject._Typ = DBStoredObjectTypes.TR;
			// Outside the three service applications, a batch is rolled back if any row repeats an
			// existing SXW_ID, leaves STAID, WAGID, WATID, NrPortu, MnoznikWazenia or
			// WartoscPustejWagi null, or points to a missing STA, WAG or WAT row. SXW_AdresIP may
			// be null. A non-central workstation, with the table neither two-way nor undeletable,
			// is refused as well. IDs of null or at most 0 come from spPodajIDDlaTabeli. Unlike
			// SZN, no add log entry is written; the block after the insert only clears @strObiekt.
			_storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SXW_StaXWag_Insert
ON SXW_StaXWag
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXW_StaXWag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXW_StaXWag'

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
    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i, SXW_StaXWag x WHERE i.SXW_ID = x.SXW_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_WAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Waga.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_WATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ wagi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_NrPortu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Port.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_MnoznikWazenia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Mnożnik.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_WartoscPustejWagi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Domyślna wartość.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXW_STAID FROM INSERTED i 
        WHERE SXW_STAID IS NOT NULL AND SXW_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXW_WAGID FROM INSERTED i 
        WHERE SXW_WAGID IS NOT NULL AND SXW_WAGID NOT IN (SELECT WAG_ID FROM WAG_Wagi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAG_Wagi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SXW_WATID FROM INSERTED i 
        WHERE SXW_WATID IS NOT NULL AND SXW_WATID NOT IN (SELECT WAT_ID FROM WAT_WagiTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAT_WagiTypy.'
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
    WHERE TAM_TabelaNazwa = 'SXW_StaXWag' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SXW_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SXW_ID FROM #SXW_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SXW_StaXWag', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SXW_StaXWag with (ROWLOCK) (
       SXW_ID, 
       SXW_STAID, 
       SXW_WAGID, 
       SXW_WATID, 
       SXW_NrPortu, 
       SXW_AdresIP, 
       SXW_MnoznikWazenia, 
       SXW_WartoscPustejWagi ) 
    SELECT
       @ustalony_id, 
       SXW_STAID, 
       SXW_WAGID, 
       SXW_WATID, 
       SXW_NrPortu, 
       SXW_AdresIP, 
       SXW_MnoznikWazenia, 
       SXW_WartoscPustejWagi 
    FROM #SXW_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SXW_StaXWag'

END
";
			// The SQL numbers the INSERTED rows with ROW_NUMBER in #SXW_Dodane, so each cursor
			// step inserts exactly one row, even when rows share a null or repeated SXW_ID. For
			// example, a batch of two rows with IDs 0 and 15 becomes rows 1 and 2. Row 1 gets a
			// new ID from spPodajIDDlaTabeli, and row 2 is stored as 15. Service connections skip
			// the checks but still go through this loop. spTZM_ZapiszZmiane runs after the loop
			// even when INSERTED is empty.
			return _storedObject;
		}
	}
}
