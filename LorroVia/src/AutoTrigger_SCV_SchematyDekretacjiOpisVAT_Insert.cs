/*
 * Builds the DBStoredObject for an INSTEAD OF INSERT trigger on SCV_SchematyDekretacjiOpisVAT,
 * whose T-SQL replaces a plain insert into that table. Unless APP_NAME() is S4HSerwis,
 * S4HSerwisApp or SQLRemoting, the script first validates the inserted rows, checks their
 * references to DOR, MAG, SSP, KAT and TWK rows, and applies the headquarters rule. Those three
 * applications skip every check and go straight to writing rows. The rows are then written one at
 * a time, and the change is recorded for the whole statement at the end.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Holds no state; its only member is the static factory below.
	/// </summary>
	public class AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Insert
	{	
		/// <summary>
		/// Builds a new object on each call and sets its name, type and script text.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// Only _Name, _Typ and _Text are set here; any other members of DBStoredObject keep
			// the defaults its constructor gives.
			DBStoredObject dbObject = new DBStoredObject();
			// _Name repeats the trigger name from the CREATE TRIGGER text, so a rename must change
			// both strings.
			dbObject._Name = "AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Insert";
			// In the script, duplicate IDs are checked only against rows already stored, using the
			// IDs as given. Nazwa, DORID and OpisVAT must not be null, and LEN drops trailing
			// spaces, so a name of only spaces counts as empty. DORID must also exist in
			// DOR_DokumentyRodzaje. MAGID, SSPID, KATID and TWKID may be null, but when set they
			// must match an existing row. On this insert path, @runCzyBylaZmianaIstotnychPol is
			// set to 1 and never changed, so that part of the headquarters condition always holds.
			dbObject._Typ = DBStoredObjectTypes.TR;
			// The script stops at the first rule broken by any row and rolls back the whole
			// statement, so one bad row rejects the batch. Rows with SCV_ID null or at most zero
			// get an ID from spPodajIDDlaTabeli; positive IDs are kept. Each row is matched back
			// by its number in a numbered copy of INSERTED, so it is inserted once, under its own
			// ID. The headquarters check blocks an insert only when the workstation found by
			// HOST_NAME() is not headquarters and TAM_TabeleMetadane marks the table one-way,
			// deletable and sent. If no workstation or metadata row matches, the defaults let the
			// insert through. spTZM_ZapiszZmiane runs once per statement, after every row is
			// written.
			dbObject._Text = @"
CREATE TRIGGER AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Insert
ON SCV_SchematyDekretacjiOpisVAT
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCV_SchematyDekretacjiOpisVAT'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCV_SchematyDekretacjiOpisVAT'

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
    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i, SCV_SchematyDekretacjiOpisVAT x WHERE i.SCV_ID = x.SCV_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE i.SCV_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE LEN(i.SCV_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE i.SCV_DORID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Dokument.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE i.SCV_OpisVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis VAT.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCV_DORID FROM INSERTED i 
        WHERE SCV_DORID IS NOT NULL AND SCV_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCV_MAGID FROM INSERTED i 
        WHERE SCV_MAGID IS NOT NULL AND SCV_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCV_SSPID FROM INSERTED i 
        WHERE SCV_SSPID IS NOT NULL AND SCV_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCV_KATID FROM INSERTED i 
        WHERE SCV_KATID IS NOT NULL AND SCV_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SCV_TWKID FROM INSERTED i 
        WHERE SCV_TWKID IS NOT NULL AND SCV_TWKID NOT IN (SELECT TWK_ID FROM TWK_TypyWartosciKsiegowych))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TWK_TypyWartosciKsiegowych.'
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
    WHERE TAM_TabelaNazwa = 'SCV_SchematyDekretacjiOpisVAT' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SCV_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SCV_ID FROM #SCV_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SCV_SchematyDekretacjiOpisVAT', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SCV_SchematyDekretacjiOpisVAT with (ROWLOCK) (
       SCV_ID, 
       SCV_Nazwa, 
       SCV_DORID, 
       SCV_MAGID, 
       SCV_SSPID, 
       SCV_KATID, 
       SCV_TWKID, 
       SCV_OpisVAT ) 
    SELECT
       @ustalony_id, 
       SCV_Nazwa, 
       SCV_DORID, 
       SCV_MAGID, 
       SCV_SSPID, 
       SCV_KATID, 
       SCV_TWKID, 
       SCV_OpisVAT 
    FROM #SCV_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SCV_SchematyDekretacjiOpisVAT'

END
";
			// In the script's workstation lookup, several rows matching HOST_NAME() resolve to the
			// most recently active one. A null last-activity date is replaced by getdate() before
			// the headquarters test compares it with DATEADD(month, 11, GETDATE()).
			return dbObject;
		}
	}
}
