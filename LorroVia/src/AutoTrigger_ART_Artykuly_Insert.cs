/*
 * Produces the SQL that installs an INSTEAD OF INSERT trigger on ART_Artykuly and returns it as a
 * DBStoredObject filled in by one static method. Inside the SQL, callers other than the three
 * service application names go through a chain of checks. Each check raises an error and rolls
 * back at the first failure: repeated ID or number, null or empty fields, links to missing rows in
 * other tables, and a head-office rule built from workstation and table metadata. Surviving rows
 * are then copied in one at a time with a kept or generated ID and a log entry, and one change
 * record is written at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for ART_Artykuly: field checks, link checks and the
    /// head-office limit, then an insert per row with ID assignment and a log entry.
    /// </summary>
    public class AutoTrigger_ART_Artykuly_Insert
    {
        /// <summary>
        /// Returns a new definition on each call. The column list in the INSERT inside the text
        /// must be kept in step with the ART_Artykuly schema; a column left out of both lists is
        /// never copied from INSERTED.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The checks only compare each new row against rows already in the table, never
            // against other rows in the same INSERTED set. Two new rows that share ART_Nr,
            // ART_Skrot or ART_Nazwa pass unless a table constraint rejects them. The
            // number-duplicate test runs twice: first with the "Numer" message, then again with
            // the "o takim numerze" message, and only the first can ever fire.
            DBStoredObject SO = new DBStoredObject();
            // The name must match the CREATE TRIGGER name in the text.
            SO._Name = "AutoTrigger_ART_Artykuly_Insert";
            // TR is set because the text is a CREATE TRIGGER statement, as it is for the other
            // trigger builders here.
            SO._Typ = DBStoredObjectTypes.TR;
            // The checks run in a fixed order, and the first failing one picks the message. LEN
            // ignores trailing spaces, so an ART_Skrot of only spaces has length 0 and is
            // rejected. A null ART_Nazwa makes LEN return NULL, so the empty-name test lets it
            // through. The head-office rule reads @runCzyBylaZmianaIstotnychPol, which stays 1
            // throughout. Its date test holds for any activity date before now plus 11 months, so
            // a last activity one week ago qualifies. If no TAM_TabeleMetadane row names
            // ART_Artykuly, two-way sending stays 1 and the rule cannot fire.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ART_Artykuly_Insert
ON ART_Artykuly
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ART_Artykuly'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ART_Artykuly'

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
    IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_ID = x.ART_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x 
    WHERE  i.ART_Nr = x.ART_Nr )
    BEGIN
        SET @Komunikat = 'Nie można dodać. Istnieje już wpis dla zestawu obiektow: Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_Nr = x.ART_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID from inserted i where len(i.ART_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_Skrot = x.ART_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE LEN(i.ART_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i, ART_Artykuly x WHERE i.ART_Nazwa = x.ART_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_JEMIDZawartosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola J.m. zawartości.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ART_ID FROM INSERTED i WHERE i.ART_JEMIDSprzedazy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola J.m. sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_ARRID FROM INSERTED i 
        WHERE ART_ARRID IS NOT NULL AND ART_ARRID NOT IN (SELECT ARR_ID FROM ARR_ArtykulyRodzaje))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ARR_ArtykulyRodzaje.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_KRMID FROM INSERTED i 
        WHERE ART_KRMID IS NOT NULL AND ART_KRMID NOT IN (SELECT KRM_ID FROM KRM_KierunkiRozchodowMagazynowych))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KRM_KierunkiRozchodowMagazynowych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_JEMIDZawartosci FROM INSERTED i 
        WHERE ART_JEMIDZawartosci IS NOT NULL AND ART_JEMIDZawartosci NOT IN (SELECT JEM_ID FROM JEM_JednostkiMiary))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEM_JednostkiMiary.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_JEMIDSprzedazy FROM INSERTED i 
        WHERE ART_JEMIDSprzedazy IS NOT NULL AND ART_JEMIDSprzedazy NOT IN (SELECT JEM_ID FROM JEM_JednostkiMiary))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEM_JednostkiMiary.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_OBRIDDuzy FROM INSERTED i 
        WHERE ART_OBRIDDuzy IS NOT NULL AND ART_OBRIDDuzy NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_OBRIDMaly FROM INSERTED i 
        WHERE ART_OBRIDMaly IS NOT NULL AND ART_OBRIDMaly NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_ATCID FROM INSERTED i 
        WHERE ART_ATCID IS NOT NULL AND ART_ATCID NOT IN (SELECT ATC_ID FROM ATC_ArtykulyTypCeny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ATC_ArtykulyTypCeny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_WAGID FROM INSERTED i 
        WHERE ART_WAGID IS NOT NULL AND ART_WAGID NOT IN (SELECT WAG_ID FROM WAG_Wagi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAG_Wagi.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ART_KONIDProducenta FROM INSERTED i 
        WHERE ART_KONIDProducenta IS NOT NULL AND ART_KONIDProducenta NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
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
    WHERE TAM_TabelaNazwa = 'ART_Artykuly' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY ART_ID) AS NrWiersza_Dodane, * INTO #ART_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ART_ID FROM #ART_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ART_Artykuly', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ART_Artykuly with (ROWLOCK) (
       ART_ID, 
       ART_Nr, 
       ART_Skrot, 
       ART_Nazwa, 
       ART_ARRID, 
       ART_KRMID, 
       ART_JEMIDZawartosci, 
       ART_JEMIDSprzedazy, 
       ART_OBRIDDuzy, 
       ART_OBRIDMaly, 
       ART_ATCID, 
       ART_Kolor, 
       ART_VATNr, 
       ART_PKWiU, 
       ART_CenaKatalogowa, 
       ART_MarzaProcent, 
       ART_MarzaKwota, 
       ART_PunktyPlus, 
       ART_PunktyMinus, 
       ART_ZaokraglenieDlaAsygnat, 
       ART_PrecyzjaSprzedazy, 
       ART_NrDF, 
       ART_CiezarWlasciwy, 
       ART_CzyPodlegaRozbiorowi, 
       ART_CzyProduktDotowany, 
       ART_CzySprzedazNaMinuty, 
       ART_CzySprzedawany, 
       ART_CzyMagazynowany, 
       ART_CzyZastrzezonyWSprzedazy, 
       ART_CzyZablokowanySprzedazowo, 
       ART_CzyZablokowanyMagazynowo, 
       ART_CzyUsuniety, 
       ART_CzyRozchodTylkoZWlasnegoStanu, 
       ART_Opis, 
       ART_CzyWazony, 
       ART_WAGID, 
       ART_ProcentUbytkow, 
       ART_CzyMaRecepture, 
       ART_VATNrZakupu, 
       ART_CzasWykonania, 
       ART_KONIDProducenta, 
       ART_Waga, 
       ART_JEMIDAkcycowa, 
       ART_IloscJMAkcyzowych, 
       ART_CzasProdukcjiGodzin, 
       ART_DopuszczalnyCzasSkladowania, 
       ART_NazwaProcesuProdukcyjnego, 
       ART_IloscProdukowanaJednorazowo, 
       ART_IloscMinimalnaProdukcji, 
       ART_Pracochlonnosc, 
       ART_CzyPracochlonnoscStala, 
       ART_CenaMinimalna, 
       ART_VATNrWynos, 
       ART_KosztSzacunkowy, 
       ART_OgraniczenieSprzedazy, 
       ART_MarzaMaksymalnaProcent ) 
    SELECT
       @ustalony_id, 
       ART_Nr, 
       ART_Skrot, 
       ART_Nazwa, 
       ART_ARRID, 
       ART_KRMID, 
       ART_JEMIDZawartosci, 
       ART_JEMIDSprzedazy, 
       ART_OBRIDDuzy, 
       ART_OBRIDMaly, 
       ART_ATCID, 
       ART_Kolor, 
       ART_VATNr, 
       ART_PKWiU, 
       ART_CenaKatalogowa, 
       ART_MarzaProcent, 
       ART_MarzaKwota, 
       ART_PunktyPlus, 
       ART_PunktyMinus, 
       ART_ZaokraglenieDlaAsygnat, 
       ART_PrecyzjaSprzedazy, 
       ART_NrDF, 
       ART_CiezarWlasciwy, 
       ART_CzyPodlegaRozbiorowi, 
       ART_CzyProduktDotowany, 
       ART_CzySprzedazNaMinuty, 
       ART_CzySprzedawany, 
       ART_CzyMagazynowany, 
       ART_CzyZastrzezonyWSprzedazy, 
       ART_CzyZablokowanySprzedazowo, 
       ART_CzyZablokowanyMagazynowo, 
       ART_CzyUsuniety, 
       ART_CzyRozchodTylkoZWlasnegoStanu, 
       ART_Opis, 
       ART_CzyWazony, 
       ART_WAGID, 
       ART_ProcentUbytkow, 
       ART_CzyMaRecepture, 
       ART_VATNrZakupu, 
       ART_CzasWykonania, 
       ART_KONIDProducenta, 
       ART_Waga, 
       ART_JEMIDAkcycowa, 
       ART_IloscJMAkcyzowych, 
       ART_CzasProdukcjiGodzin, 
       ART_DopuszczalnyCzasSkladowania, 
       ART_NazwaProcesuProdukcyjnego, 
       ART_IloscProdukowanaJednorazowo, 
       ART_IloscMinimalnaProdukcji, 
       ART_Pracochlonnosc, 
       ART_CzyPracochlonnoscStala, 
       ART_CenaMinimalna, 
       ART_VATNrWynos, 
       ART_KosztSzacunkowy, 
       ART_OgraniczenieSprzedazy, 
       ART_MarzaMaksymalnaProcent 
    FROM #ART_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ART_Nazwa
        FROM #ART_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ART_Artykuly',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane
DROP TABLE #ART_Dodane

exec dbo.spTZM_ZapiszZmiane 'ART_Artykuly'

END
";
// In the trigger's loop above, SELECT * INTO #ART_Dodane copies every INSERTED column and numbers
// the rows by ART_ID. Rows with equal, null or 0 IDs still get distinct numbers, so each pass
// copies exactly one row. The log step uses the same APP_NAME condition as the checks and takes
// the row's ART_Nazwa along with the operator and station IDs found for HOST_NAME(). Those IDs
// stay NULL when no workstation matched. The temporary table is dropped after the cursor is
// released. This method only builds the text and never runs it.
return SO;
}
}
}
