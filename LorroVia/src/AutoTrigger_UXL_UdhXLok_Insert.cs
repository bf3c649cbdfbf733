/*
 * Returns a TortaDor.DBStoredObject that carries the name and CREATE TRIGGER text of an INSTEAD OF
 * INSERT trigger on UXL_UdhXLok; the method only builds this object and runs no SQL. The trigger
 * reads APP_NAME() once into @AppName, and that value decides whether the validation and branch
 * checks run. The insert path below them runs for every caller: INSERTED is copied with row
 * numbers into #UXL_Dodane, a cursor walks that copy, each row gets its final ID and is inserted,
 * and spTZM_ZapiszZmiane is called once with the table name after the loop.
 */
namespace LorroVia
{

	/// <summary>
	/// Holds one static factory and no fields, so there is no instance state; the class name, _Name
	/// and the trigger name inside _Text are the same string.
	/// </summary>
	public class AutoTrigger_UXL_UdhXLok_Insert
	{
		/// <summary>
		/// Worked case for the text below: if INSERTED holds rows with UXL_ID 0, NULL and 57,
		/// ROW_NUMBER numbers them 1 to 3 in no fixed order. The first two each get one
		/// spPodajIDDlaTabeli call, 57 is kept, and three rows are inserted. The temp table is
		/// keyed by the row number, not by UXL_ID, so rows that share an ID such as 0 still map one
		/// to one.
		/// </summary>
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			// A new object is built on every call, so returned objects share no state.
			TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
			// This value repeats the name in the CREATE TRIGGER statement in _Text, so a rename
			// has to change both to keep them matching.
			dbObj._Name = "AutoTrigger_UXL_UdhXLok_Insert";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Outside the service applications the trigger rejects the whole statement on the
			// first failed check: an existing id, a null UXL_UDHID or UXL_LOKID, a reference to a
			// missing UDH or LOK row, or a branch site whose table metadata blocks local changes.
			// The ROLLBACK undoes the caller's entire transaction, not just this insert. A missing
			// or non-positive UXL_ID is replaced by spPodajIDDlaTabeli. Each row is matched back
			// by its number in a numbered copy of INSERTED, so it is inserted once, under its own
			// ID. For example, three such rows produce nine inserts.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_UXL_UdhXLok_Insert
ON UXL_UdhXLok
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UXL_UdhXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UXL_UdhXLok'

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
    IF EXISTS (SELECT i.UXL_ID FROM INSERTED i, UXL_UdhXLok x WHERE i.UXL_ID = x.UXL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXL_ID FROM INSERTED i WHERE i.UXL_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Usługa dodatkowa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXL_ID FROM INSERTED i WHERE i.UXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UXL_UDHID FROM INSERTED i 
        WHERE UXL_UDHID IS NOT NULL AND UXL_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UXL_LOKID FROM INSERTED i 
        WHERE UXL_LOKID IS NOT NULL AND UXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'UXL_UdhXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UXL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UXL_ID FROM #UXL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UXL_UdhXLok', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UXL_UdhXLok with (ROWLOCK) (
       UXL_ID, 
       UXL_UDHID, 
       UXL_LOKID ) 
    SELECT
       @ustalony_id, 
       UXL_UDHID, 
       UXL_LOKID 
    FROM #UXL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UXL_UdhXLok'

END
";
			// In the returned text, when no STA_Stanowiska row matches HOST_NAME() or no
			// TAM_TabeleMetadane row exists, those SELECTs assign nothing. The defaults then stay
			// (@runCzyCentrala = 1, @runCzyWysylkaDwukierunkowa = 1), and the branch check cannot
			// fire.
			return (dbObj);
		}
	}
}
