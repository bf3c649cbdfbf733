/*
 * Produces the stored definition of an INSTEAD OF INSERT trigger on ZAS_Zasoby, packaged in a
 * DBStoredObject by one static factory method. Because the trigger replaces the insert, rows in
 * INSERTED reach the table only through the trigger's own INSERT inside its cursor loop. For
 * connections outside the three service names listed in the text, the trigger first runs a fixed
 * series of row checks, then reads workstation and table metadata to decide whether this site may
 * add rows. Accepted rows are copied one at a time and logged through spLOG_ZapiszAuto, and the
 * batch ends with a single call to spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia {
	/// <summary>
	/// The class has no fields or instance members; its single member is the static
	/// CreateStoredObject.
	/// </summary>
	public class AutoTrigger_ZAS_Zasoby_Insert {

/// <summary>
/// Each call builds a new DBStoredObject and fills three fields: the name, the type member TR and
/// the trigger text. The text is a C# verbatim string, so its line breaks go into the SQL as
/// written and only a double quote would need doubling; the SQL uses single quotes throughout.
/// </summary>
public static DBStoredObject CreateStoredObject()
{
	// Every rejection, from a row check or the site test, raises severity 16, runs ROLLBACK TRAN
	// and returns, so the caller's whole open transaction is undone, not only this insert. If
	// TAM_TabeleMetadane has no row for ZAS_Zasoby, two-way sending keeps its default of 1 and the
	// site test cannot block. @runCzyBylaZmianaIstotnychPol is fixed at 1, so its term always
	// holds. The activity-date term holds for any date before eleven months from now: a last
	// activity of yesterday, or a NULL date replaced by GETDATE(), passes it.
	DBStoredObject currentDBStoredObject = new DBStoredObject();
	// _Name repeats the name in the CREATE TRIGGER line and the class name, so the three stay
	// identical.
	currentDBStoredObject._Name = "AutoTrigger_ZAS_Zasoby_Insert";
	// Checks run in this order: existing ZAS_ID; Nr null, then Nr below 1, then Nr already used;
	// Skrot null, empty, already used; Nazwa null, then empty; ROZID null; then links to
	// ROZ_RodzajeZasobow, ART_Artykuly for both ARTID columns, ZST_ZasobyStatusy, TAR_Taryfy and
	// KON_Kontrahenci. The first failing check picks the message. LEN ignores trailing blanks, so
	// a Skrot or Nazwa of only spaces counts as empty. ROZID is required, while the other link
	// columns may be NULL and are checked only when set. Example: a row with Nr 0 and Skrot NULL
	// reports the non-positive number.
	currentDBStoredObject._Typ = DBStoredObjectTypes.TR;
	// Connections whose APP_NAME() is one of the three listed services skip every check and the
	// log entry, but still get IDs assigned and still call spTZM_ZapiszZmiane. The checks reject
	// the whole batch on the first failure. Duplicate Nr or Skrot values are compared only against
	// rows already in the table, not between rows of the same batch. The branch-site block applies
	// only when the newest workstation row for HOST_NAME() has VSSP_CzyCentrala = 0 and the table
	// metadata disables two-way sending. If no workstation row matches, @runCzyCentrala stays 1
	// and the insert is allowed. Rows with ZAS_ID null or at most 0 get an ID from
	// spPodajIDDlaTabeli. Positive IDs are kept as given. Each row is matched back by its number
	// in a numbered copy of INSERTED, so it is inserted once, under its own ID. The log entry uses
	// LOTID 2 and LOPID 1 with the final ID as its key.
	currentDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZAS_Zasoby_Insert
ON ZAS_Zasoby
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAS_Zasoby'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAS_Zasoby'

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
    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i, ZAS_Zasoby x WHERE i.ZAS_ID = x.ZAS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i, ZAS_Zasoby x WHERE i.ZAS_Nr = x.ZAS_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID from inserted i where len(i.ZAS_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i, ZAS_Zasoby x WHERE i.ZAS_Skrot = x.ZAS_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE LEN(i.ZAS_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAS_ID FROM INSERTED i WHERE i.ZAS_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj zasobów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAS_ROZID FROM INSERTED i 
        WHERE ZAS_ROZID IS NOT NULL AND ZAS_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAS_ARTIDCalosc FROM INSERTED i 
        WHERE ZAS_ARTIDCalosc IS NOT NULL AND ZAS_ARTIDCalosc NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAS_ARTIDMiejsce FROM INSERTED i 
        WHERE ZAS_ARTIDMiejsce IS NOT NULL AND ZAS_ARTIDMiejsce NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAS_ZSTID FROM INSERTED i 
        WHERE ZAS_ZSTID IS NOT NULL AND ZAS_ZSTID NOT IN (SELECT ZST_ID FROM ZST_ZasobyStatusy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZST_ZasobyStatusy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAS_TARID FROM INSERTED i 
        WHERE ZAS_TARID IS NOT NULL AND ZAS_TARID NOT IN (SELECT TAR_ID FROM TAR_Taryfy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TAR_Taryfy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAS_KONID FROM INSERTED i 
        WHERE ZAS_KONID IS NOT NULL AND ZAS_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'ZAS_Zasoby' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZAS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZAS_ID FROM #ZAS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZAS_Zasoby', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZAS_Zasoby with (ROWLOCK) (
       ZAS_ID, 
       ZAS_Nr, 
       ZAS_Skrot, 
       ZAS_Nazwa, 
       ZAS_OPIS, 
       ZAS_ROZID, 
       ZAS_ARTIDCalosc, 
       ZAS_ARTIDMiejsce, 
       ZAS_ZSTID, 
       ZAS_Telefon, 
       ZAS_NrZamka, 
       ZAS_KodKarty, 
       ZAS_CzyPowtarzacInterwal, 
       ZAS_TARID, 
       ZAS_NumerPietra, 
       ZAS_CzyPosiadaWC, 
       ZAS_CzyDlaInwalidy, 
       ZAS_CzyPokazywacWKT1, 
       ZAS_KolejnoscNaGrafiku, 
       ZAS_Kolor, 
       ZAS_CzyZablokowany, 
       ZAS_Ogrzewanie, 
       ZAS_StanOgrzewania, 
       ZAS_CzyGoscWPokoju, 
       ZAS_CzyOtwarteOkno, 
       ZAS_CzyUstawionoNiePrzeszkadzac, 
       ZAS_CzyUstawionoPosprzatacPokoj, 
       ZAS_TemperaturaUstawiona, 
       ZAS_ZmierzonaTemperaturaWPokoju, 
       ZAS_WymuszonyStanOgrzewania, 
       ZAS_HasloWiFi, 
       ZAS_KONID ) 
    SELECT
       @ustalony_id, 
       ZAS_Nr, 
       ZAS_Skrot, 
       ZAS_Nazwa, 
       ZAS_OPIS, 
       ZAS_ROZID, 
       ZAS_ARTIDCalosc, 
       ZAS_ARTIDMiejsce, 
       ZAS_ZSTID, 
       ZAS_Telefon, 
       ZAS_NrZamka, 
       ZAS_KodKarty, 
       ZAS_CzyPowtarzacInterwal, 
       ZAS_TARID, 
       ZAS_NumerPietra, 
       ZAS_CzyPosiadaWC, 
       ZAS_CzyDlaInwalidy, 
       ZAS_CzyPokazywacWKT1, 
       ZAS_KolejnoscNaGrafiku, 
       ZAS_Kolor, 
       ZAS_CzyZablokowany, 
       ZAS_Ogrzewanie, 
       ZAS_StanOgrzewania, 
       ZAS_CzyGoscWPokoju, 
       ZAS_CzyOtwarteOkno, 
       ZAS_CzyUstawionoNiePrzeszkadzac, 
       ZAS_CzyUstawionoPosprzatacPokoj, 
       ZAS_TemperaturaUstawiona, 
       ZAS_ZmierzonaTemperaturaWPokoju, 
       ZAS_WymuszonyStanOgrzewania, 
       ZAS_HasloWiFi, 
       ZAS_KONID 
    FROM #ZAS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ZAS_Nazwa
        FROM #ZAS_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ZAS_Zasoby',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZAS_Zasoby'

END
";
	// T-SQL variables live for the whole trigger, so the DECLARE inside the loop does not reset
	// @strObiekt. Setting it to '' on each pass keeps a previous row's name out of the log text.
	// @strObiekt holds 100 characters, so a longer ZAS_Nazwa is cut to 100 there. On this path the
	// checks have rejected NULL Nazwa, so the concatenated text is not NULL. Columns of ZAS_Zasoby
	// missing from the INSERT list are not copied from INSERTED. The cursor is closed and freed
	// before spTZM_ZapiszZmiane, which also runs when INSERTED is empty and the loop does nothing.
	return currentDBStoredObject;
}
// ENDFUNCTION

} }
