/*
 * Builds the stored-object description of an INSTEAD OF INSERT trigger on ROZ_RodzajeZasobow,
 * which CreateStoredObject returns as a name, the TR type and the SQL text. Control in the trigger
 * passes through checks on INSERTED, then a branch-site test against the calling workstation and
 * table metadata, then a cursor loop that writes each row under a kept or newly allocated ID. The
 * checks require a positive, unused Nr and a non-empty, unused Nazwa. They also require five more
 * non-null columns and test five optional links: LOK_Lokale, DIR_DlugoscInterwaluRezerwacji,
 * ART_Artykuly twice and SSP_StanowiskaSprzedazy.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;
using TortaDor;
    
namespace LorroVia
{
    /// <summary>
    /// Supplies the definition of the INSTEAD OF INSERT trigger on ROZ_RodzajeZasobow. Connections
    /// whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and the
    /// branch-site block, so rows arriving through those applications go straight to the ID
    /// assignment and the insert.
    /// </summary>
    public class AutoTrigger_ROZ_RodzajeZasobow_Insert
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call, holding the trigger name, the Trigger type and
        /// the full CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the trigger text, LEN ignores trailing spaces, so a Nazwa of only spaces counts
            // as empty and is rejected. ROZ_Nr = 0 fails the positive-number check, while 1
            // passes. Link columns are tested only when not null, so a row with ROZ_LOKID null
            // passes. A row naming a LOK_ID absent from LOK_Lokale rolls back the statement.
            DBStoredObject dbo = new DBStoredObject();
            // This name equals the one in the CREATE TRIGGER line of _Text. Renaming one without
            // the other leaves the stored name and the created trigger disagreeing.
            dbo._Name = "AutoTrigger_ROZ_RodzajeZasobow_Insert";
            // TR pairs with the CREATE TRIGGER statement in _Text. When several STA_Stanowiska
            // rows share the host name, the one with the latest STA_DataOstatniejAktywnosci sets
            // the branch-site flags. A null date counts as now, which is earlier than now plus
            // eleven months, so the date term then holds. In the loop, the INSERT column list and
            // its SELECT list are matched by position. A new column must go into both lists at the
            // same place, and a column left out of both is not copied from INSERTED.
            dbo._Typ = DBStoredObjectTypes.TR;
            // Several rules are kept only by the trigger text. Checks run in order and the first
            // failing rule raises severity 16, rolls back the whole statement and returns, so a
            // multi-row insert is all or nothing. Duplicate Nr or Nazwa is tested only against
            // rows already in the table, not between rows of the same batch. The branch-site block
            // applies only when the workstation row says VSSP_CzyCentrala = 0 and the
            // TAM_TabeleMetadane flags are one-way, deletable and sent. If no workstation matches
            // HOST_NAME(), the defaults keep it treated as head office and the insert is allowed.
            // A row with ROZ_ID that is null or 0 or below gets a new ID from spPodajIDDlaTabeli.
            // Any other ROZ_ID is kept as given. Each row is matched back by its number in a
            // numbered copy of INSERTED, so it is inserted once, under its own ID.
            // spTZM_ZapiszZmiane runs once per statement, after all rows are written.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_ROZ_RodzajeZasobow_Insert
ON ROZ_RodzajeZasobow
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROZ_RodzajeZasobow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROZ_RodzajeZasobow'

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
    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i, ROZ_RodzajeZasobow x WHERE i.ROZ_ID = x.ROZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i, ROZ_RodzajeZasobow x WHERE i.ROZ_Nr = x.ROZ_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE LEN(i.ROZ_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i, ROZ_RodzajeZasobow x WHERE i.ROZ_Nazwa = x.ROZ_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_StandardowaIloscMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Standardowa ilość miejsc .'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_MaksymalnaIloscMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Maksymalna ilość miejsc (z dostawkami).'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_KolejnoscNaGrafiku IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kolejność na grafiku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzasPrzygotowaniaMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czas potrzebny na przygotowanie zasobu .'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzasSprzataniaMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czas sprzątania po korzystaniu z zasobu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROZ_LOKID FROM INSERTED i 
        WHERE ROZ_LOKID IS NOT NULL AND ROZ_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROZ_DIRID FROM INSERTED i 
        WHERE ROZ_DIRID IS NOT NULL AND ROZ_DIRID NOT IN (SELECT DIR_ID FROM DIR_DlugoscInterwaluRezerwacji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DIR_DlugoscInterwaluRezerwacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROZ_ARTIDCalosc FROM INSERTED i 
        WHERE ROZ_ARTIDCalosc IS NOT NULL AND ROZ_ARTIDCalosc NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROZ_ARTIDMiejsce FROM INSERTED i 
        WHERE ROZ_ARTIDMiejsce IS NOT NULL AND ROZ_ARTIDMiejsce NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROZ_SSPID FROM INSERTED i 
        WHERE ROZ_SSPID IS NOT NULL AND ROZ_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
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
    WHERE TAM_TabelaNazwa = 'ROZ_RodzajeZasobow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ROZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ROZ_ID FROM #ROZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ROZ_RodzajeZasobow', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ROZ_RodzajeZasobow with (ROWLOCK) (
       ROZ_ID, 
       ROZ_LOKID, 
       ROZ_Nr, 
       ROZ_Nazwa, 
       ROZ_CzyDozwolonaSprzedazDlaEndUsera, 
       ROZ_CzyNalezyWpisywacDaneOsob, 
       ROZ_CzyMoznaRezerwowacNaMiejsca, 
       ROZ_StandardowaIloscMiejsc, 
       ROZ_MaksymalnaIloscMiejsc, 
       ROZ_KolejnoscNaGrafiku, 
       ROZ_KolejnoscNaGrafikuHotel, 
       ROZ_DIRID, 
       ROZ_CzyRozliczacProporcjonalnie, 
       ROZ_CzasPrzygotowaniaMinut, 
       ROZ_CzasSprzataniaMinut, 
       ROZ_CzyCenaZaleznaOdDniaWykupienia, 
       ROZ_CzyPokojWHotelu, 
       ROZ_CzyAktywny, 
       ROZ_ARTIDCalosc, 
       ROZ_ARTIDMiejsce, 
       ROZ_CzyWymagaObslugi, 
       ROZ_IloscOverBookingu, 
       ROZ_CzyKontrolowacGodzinyOtwarcia, 
       ROZ_CzasInterwalu, 
       ROZ_CzyWymagaWskazaniaZabiegu, 
       ROZ_Kolor, 
       ROZ_CzyDostepneOnline, 
       ROZ_Opis, 
       ROZ_CzyPokojWirtualny, 
       ROZ_CzyBlokowacDostawkiDlaOnLine, 
       ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob, 
       ROZ_SSPID ) 
    SELECT
       @ustalony_id, 
       ROZ_LOKID, 
       ROZ_Nr, 
       ROZ_Nazwa, 
       ROZ_CzyDozwolonaSprzedazDlaEndUsera, 
       ROZ_CzyNalezyWpisywacDaneOsob, 
       ROZ_CzyMoznaRezerwowacNaMiejsca, 
       ROZ_StandardowaIloscMiejsc, 
       ROZ_MaksymalnaIloscMiejsc, 
       ROZ_KolejnoscNaGrafiku, 
       ROZ_KolejnoscNaGrafikuHotel, 
       ROZ_DIRID, 
       ROZ_CzyRozliczacProporcjonalnie, 
       ROZ_CzasPrzygotowaniaMinut, 
       ROZ_CzasSprzataniaMinut, 
       ROZ_CzyCenaZaleznaOdDniaWykupienia, 
       ROZ_CzyPokojWHotelu, 
       ROZ_CzyAktywny, 
       ROZ_ARTIDCalosc, 
       ROZ_ARTIDMiejsce, 
       ROZ_CzyWymagaObslugi, 
       ROZ_IloscOverBookingu, 
       ROZ_CzyKontrolowacGodzinyOtwarcia, 
       ROZ_CzasInterwalu, 
       ROZ_CzyWymagaWskazaniaZabiegu, 
       ROZ_Kolor, 
       ROZ_CzyDostepneOnline, 
       ROZ_Opis, 
       ROZ_CzyPokojWirtualny, 
       ROZ_CzyBlokowacDostawkiDlaOnLine, 
       ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob, 
       ROZ_SSPID 
    FROM #ROZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ROZ_RodzajeZasobow'

END
";
            // The caller receives the object and is responsible for creating the trigger from
            // _Text.
            return dbo;
        }
    }
}
