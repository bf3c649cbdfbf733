/*
 * Returns a TortaDor.DBStoredObject carrying the script of an INSTEAD OF INSERT trigger on
 * OXL_ObsXLok, so incoming rows reach the table only through the script's own INSERT. For
 * non-service callers, the script validates the rows and reads workstation and table-metadata
 * settings to decide whether to refuse the change. It then walks INSERTED one row at a time,
 * settling each row's ID before inserting it. It ends with a spTZM_ZapiszZmiane call naming the
 * table.
 */
namespace LorroVia
{
	public class AutoTrigger_OXL_ObsXLok_Insert
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			// Each check scans all of INSERTED, and the first failing row rejects the whole batch
			// with a severity 16 error and a rollback. The checks run in this order: an OXL_ID
			// already in OXL_ObsXLok, a NULL OXL_OBSID, a NULL OXL_LOKID, an OXL_OBSID missing
			// from OBS_Obszary, an OXL_LOKID missing from LOK_Lokale, and a non-NULL
			// OXL_ARTIDDowozu missing from ART_Artykuly. A NULL OXL_ID never matches the duplicate
			// check. The head-office block needs VSSP_CzyCentrala at 0, and when HOST_NAME()
			// matches no STA_Stanowiska row, that value keeps its default of 1.
			ret._Name = "AutoTrigger_OXL_ObsXLok_Insert";
			// @ustalony_id is reset to NULL on every row, so an ID from the previous row is never
			// carried over. Example: inserting two rows with OXL_ID NULL and 42 numbers them 1 and
			// 2 in #OXL_Dodane. The NULL row gets an ID returned by spPodajIDDlaTabeli, and the
			// other is inserted as 42. The INSERT names eleven columns explicitly, so a column
			// added to OXL_ObsXLok must be added to both lists, or the value supplied for it is
			// dropped.
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Validation runs before the workstation lookup, so a bad row is rejected even at head
			// office. Service applications bypass all of it. An OXL_ID of NULL or at most 0 gets a
			// fresh ID from spPodajIDDlaTabeli; a positive ID is kept as given. Each row is
			// matched back by its number in a numbered copy of INSERTED, so it is inserted once,
			// under its own ID.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_OXL_ObsXLok_Insert
ON OXL_ObsXLok
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXL_ObsXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXL_ObsXLok'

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
    IF EXISTS (SELECT i.OXL_ID FROM INSERTED i, OXL_ObsXLok x WHERE i.OXL_ID = x.OXL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXL_ID FROM INSERTED i WHERE i.OXL_OBSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Obszar.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXL_ID FROM INSERTED i WHERE i.OXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Lokal.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXL_OBSID FROM INSERTED i 
        WHERE OXL_OBSID IS NOT NULL AND OXL_OBSID NOT IN (SELECT OBS_ID FROM OBS_Obszary))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBS_Obszary.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXL_LOKID FROM INSERTED i 
        WHERE OXL_LOKID IS NOT NULL AND OXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXL_ARTIDDowozu FROM INSERTED i 
        WHERE OXL_ARTIDDowozu IS NOT NULL AND OXL_ARTIDDowozu NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'OXL_ObsXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXL_ID FROM #OXL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXL_ObsXLok', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXL_ObsXLok with (ROWLOCK) (
       OXL_ID, 
       OXL_OBSID, 
       OXL_LOKID, 
       OXL_Odleglosc, 
       OXL_ARTIDDowozu, 
       OXL_KwotaDowozu, 
       OXL_MinimalnaKwotaRachunku, 
       OXL_MaksymalnaKwotaRachunku, 
       OXL_KwotaDoRozliczeniaKierowcy, 
       OXL_CzyS4HOnline, 
       OXL_CzyDlaInnychKanalowSprzedazy ) 
    SELECT
       @ustalony_id, 
       OXL_OBSID, 
       OXL_LOKID, 
       OXL_Odleglosc, 
       OXL_ARTIDDowozu, 
       OXL_KwotaDowozu, 
       OXL_MinimalnaKwotaRachunku, 
       OXL_MaksymalnaKwotaRachunku, 
       OXL_KwotaDoRozliczeniaKierowcy, 
       OXL_CzyS4HOnline, 
       OXL_CzyDlaInnychKanalowSprzedazy 
    FROM #OXL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXL_ObsXLok'

END
";
			return ret;
		}
	}
}
