/*
 * Supplies the SQL text of an INSTEAD OF UPDATE trigger on ROZ_RodzajeZasobow, wrapped in a
 * DBStoredObject. No SQL runs from C#. When APP_NAME() is not one of the three listed service
 * names, the trigger checks the whole INSERTED set first and stops with a rollback at the first
 * failed check. The checks reject a change of ROZ_ID, nulls in the required fields, a non-positive
 * or duplicate number, an empty or duplicate name, and links to missing parent rows. A cursor then
 * writes and logs each row, and spTZM_ZapiszZmiane runs last.
 */
using TortaDor;

namespace LorroVia
{
 /// <summary>
 /// Holds the definition of the update trigger for ROZ_RodzajeZasobow as data. It is applied to the
 /// database through the DBStoredObject it returns, not run from C#.
 /// </summary>
 public class AutoTrigger_ROZ_RodzajeZasobow_Update
 {
   /// <summary>
   /// Builds the stored-object record that carries the trigger name, its type and its full CREATE
   /// TRIGGER text. Each call returns a new instance.
   /// </summary>
   public static DBStoredObject CreateStoredObject()
   {
     // Callers whose APP_NAME() matches a listed service name skip the checks, the old-row
     // comparison and the logging, but their rows are still written. Columns that may hold NULL
     // need the extra IS NULL tests because a plain comparison with NULL is unknown. For example,
     // if ROZ_Kolor goes from NULL to 5, then 5 <> NULL is not true, but the test that the new
     // value is not null and the old one is null is true, so the change flag is set. If no
     // STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala keeps its default of 1, so the
     // central-only refusal cannot fire.
     DBStoredObject _o = new DBStoredObject();
     // The name has to match the name in the CREATE TRIGGER text below, so the object and the SQL
     // refer to the same trigger.
     _o._Name = "AutoTrigger_ROZ_RodzajeZasobow_Update";
     // The type is Trigger, so the text is treated as a trigger definition rather than a procedure
     // or view.
     _o._Typ = DBStoredObjectTypes.TR;
     // The trigger is INSTEAD OF UPDATE, so nothing reaches ROZ_RodzajeZasobow unless the per-row
     // UPDATE inside the cursor loop runs. Removing that statement would make every update a
     // silent no-op. While the checks run, the table still holds the old values.
     _o._Text = @"
CREATE TRIGGER AutoTrigger_ROZ_RodzajeZasobow_Update
ON ROZ_RodzajeZasobow
INSTEAD OF UPDATE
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
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (ROZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ROZ_Nr)
    BEGIN
        IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i, ROZ_RodzajeZasobow x WHERE i.ROZ_Nr = x.ROZ_Nr and i.ROZ_ID <> x.ROZ_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ROZ_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE LEN(i.ROZ_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i, ROZ_RodzajeZasobow x WHERE i.ROZ_Nazwa = x.ROZ_Nazwa and i.ROZ_ID <> x.ROZ_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyDozwolonaSprzedazDlaEndUsera IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy dozwolona sprzedaż dla klienta końcowego ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyNalezyWpisywacDaneOsob IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy wymagana osoba rezerwująca ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyMoznaRezerwowacNaMiejsca IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy rozliczać według miejsc w pokoju ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_StandardowaIloscMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Standardowa ilość miejsc  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_MaksymalnaIloscMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Maksymalna ilość miejsc (z dostawkami) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_KolejnoscNaGrafiku IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność na grafiku do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_KolejnoscNaGrafikuHotel IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Kolejność na grafiku hotelu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_DIRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Długość interwału rezerwacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyRozliczacProporcjonalnie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy opłata proporcjonalna do czasu ?  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzasPrzygotowaniaMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czas potrzebny na przygotowanie zasobu  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzasSprzataniaMinut IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czas sprzątania po korzystaniu z zasobu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyCenaZaleznaOdDniaWykupienia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy cena zależna od dnia wykupienia ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyPokojWHotelu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pokój hotelowy ?  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyAktywny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy aktywny ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyWymagaObslugi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy wymaga obsługi do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyKontrolowacGodzinyOtwarcia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kontrolować godziny otwarcia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzasInterwalu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czas interwału (minuty) do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyWymagaWskazaniaZabiegu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy wymaga wskazania zabiegu ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyDostepneOnline IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy dostepne online do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyPokojWirtualny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zasób wirtualny? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyBlokowacDostawkiDlaOnLine IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy blokować dostawki dla S4H Booking do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROZ_ID FROM INSERTED i WHERE i.ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Rezerwacja OnLine na konkretny zasób do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ROZ_LOKID)
    BEGIN
        IF EXISTS(SELECT i.ROZ_LOKID FROM INSERTED i 
            WHERE ROZ_LOKID IS NOT NULL AND ROZ_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROZ_DIRID)
    BEGIN
        IF EXISTS(SELECT i.ROZ_DIRID FROM INSERTED i 
            WHERE ROZ_DIRID IS NOT NULL AND ROZ_DIRID NOT IN (SELECT DIR_ID FROM DIR_DlugoscInterwaluRezerwacji))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DIR_DlugoscInterwaluRezerwacji.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROZ_ARTIDCalosc)
    BEGIN
        IF EXISTS(SELECT i.ROZ_ARTIDCalosc FROM INSERTED i 
            WHERE ROZ_ARTIDCalosc IS NOT NULL AND ROZ_ARTIDCalosc NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROZ_ARTIDMiejsce)
    BEGIN
        IF EXISTS(SELECT i.ROZ_ARTIDMiejsce FROM INSERTED i 
            WHERE ROZ_ARTIDMiejsce IS NOT NULL AND ROZ_ARTIDMiejsce NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROZ_SSPID)
    BEGIN
        IF EXISTS(SELECT i.ROZ_SSPID FROM INSERTED i 
            WHERE ROZ_SSPID IS NOT NULL AND ROZ_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'ROZ_RodzajeZasobow' 

END 

DECLARE 
    @ROZ_ID int, 
    @ROZ_LOKID int, 
    @ROZ_Nr int, 
    @ROZ_Nazwa nvarchar(50), 
    @ROZ_CzyDozwolonaSprzedazDlaEndUsera bit, 
    @ROZ_CzyNalezyWpisywacDaneOsob bit, 
    @ROZ_CzyMoznaRezerwowacNaMiejsca bit, 
    @ROZ_StandardowaIloscMiejsc smallint, 
    @ROZ_MaksymalnaIloscMiejsc smallint, 
    @ROZ_KolejnoscNaGrafiku tinyint, 
    @ROZ_KolejnoscNaGrafikuHotel tinyint, 
    @ROZ_DIRID int, 
    @ROZ_CzyRozliczacProporcjonalnie bit, 
    @ROZ_CzasPrzygotowaniaMinut smallint, 
    @ROZ_CzasSprzataniaMinut smallint, 
    @ROZ_CzyCenaZaleznaOdDniaWykupienia bit, 
    @ROZ_CzyPokojWHotelu bit, 
    @ROZ_CzyAktywny bit, 
    @ROZ_ARTIDCalosc int, 
    @ROZ_ARTIDMiejsce int, 
    @ROZ_CzyWymagaObslugi bit, 
    @ROZ_IloscOverBookingu int, 
    @ROZ_CzyKontrolowacGodzinyOtwarcia bit, 
    @ROZ_CzasInterwalu int, 
    @ROZ_CzyWymagaWskazaniaZabiegu bit, 
    @ROZ_Kolor int, 
    @ROZ_CzyDostepneOnline bit, 
    @ROZ_Opis nvarchar(1000), 
    @ROZ_CzyPokojWirtualny bit, 
    @ROZ_CzyBlokowacDostawkiDlaOnLine bit, 
    @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob bit, 
    @ROZ_SSPID int 

DECLARE 
    @ROZ_ID_old int, 
    @ROZ_LOKID_old int, 
    @ROZ_Nr_old int, 
    @ROZ_Nazwa_old nvarchar(50), 
    @ROZ_CzyDozwolonaSprzedazDlaEndUsera_old bit, 
    @ROZ_CzyNalezyWpisywacDaneOsob_old bit, 
    @ROZ_CzyMoznaRezerwowacNaMiejsca_old bit, 
    @ROZ_StandardowaIloscMiejsc_old smallint, 
    @ROZ_MaksymalnaIloscMiejsc_old smallint, 
    @ROZ_KolejnoscNaGrafiku_old tinyint, 
    @ROZ_KolejnoscNaGrafikuHotel_old tinyint, 
    @ROZ_DIRID_old int, 
    @ROZ_CzyRozliczacProporcjonalnie_old bit, 
    @ROZ_CzasPrzygotowaniaMinut_old smallint, 
    @ROZ_CzasSprzataniaMinut_old smallint, 
    @ROZ_CzyCenaZaleznaOdDniaWykupienia_old bit, 
    @ROZ_CzyPokojWHotelu_old bit, 
    @ROZ_CzyAktywny_old bit, 
    @ROZ_ARTIDCalosc_old int, 
    @ROZ_ARTIDMiejsce_old int, 
    @ROZ_CzyWymagaObslugi_old bit, 
    @ROZ_IloscOverBookingu_old int, 
    @ROZ_CzyKontrolowacGodzinyOtwarcia_old bit, 
    @ROZ_CzasInterwalu_old int, 
    @ROZ_CzyWymagaWskazaniaZabiegu_old bit, 
    @ROZ_Kolor_old int, 
    @ROZ_CzyDostepneOnline_old bit, 
    @ROZ_Opis_old nvarchar(1000), 
    @ROZ_CzyPokojWirtualny_old bit, 
    @ROZ_CzyBlokowacDostawkiDlaOnLine_old bit, 
    @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob_old bit, 
    @ROZ_SSPID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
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
    ROZ_SSPID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ROZ_ID, 
       @ROZ_LOKID, 
       @ROZ_Nr, 
       @ROZ_Nazwa, 
       @ROZ_CzyDozwolonaSprzedazDlaEndUsera, 
       @ROZ_CzyNalezyWpisywacDaneOsob, 
       @ROZ_CzyMoznaRezerwowacNaMiejsca, 
       @ROZ_StandardowaIloscMiejsc, 
       @ROZ_MaksymalnaIloscMiejsc, 
       @ROZ_KolejnoscNaGrafiku, 
       @ROZ_KolejnoscNaGrafikuHotel, 
       @ROZ_DIRID, 
       @ROZ_CzyRozliczacProporcjonalnie, 
       @ROZ_CzasPrzygotowaniaMinut, 
       @ROZ_CzasSprzataniaMinut, 
       @ROZ_CzyCenaZaleznaOdDniaWykupienia, 
       @ROZ_CzyPokojWHotelu, 
       @ROZ_CzyAktywny, 
       @ROZ_ARTIDCalosc, 
       @ROZ_ARTIDMiejsce, 
       @ROZ_CzyWymagaObslugi, 
       @ROZ_IloscOverBookingu, 
       @ROZ_CzyKontrolowacGodzinyOtwarcia, 
       @ROZ_CzasInterwalu, 
       @ROZ_CzyWymagaWskazaniaZabiegu, 
       @ROZ_Kolor, 
       @ROZ_CzyDostepneOnline, 
       @ROZ_Opis, 
       @ROZ_CzyPokojWirtualny, 
       @ROZ_CzyBlokowacDostawkiDlaOnLine, 
       @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob, 
       @ROZ_SSPID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ROZ_ID_old = ROZ_ID , 
            @ROZ_LOKID_old = ROZ_LOKID , 
            @ROZ_Nr_old = ROZ_Nr , 
            @ROZ_Nazwa_old = ROZ_Nazwa , 
            @ROZ_CzyDozwolonaSprzedazDlaEndUsera_old = ROZ_CzyDozwolonaSprzedazDlaEndUsera , 
            @ROZ_CzyNalezyWpisywacDaneOsob_old = ROZ_CzyNalezyWpisywacDaneOsob , 
            @ROZ_CzyMoznaRezerwowacNaMiejsca_old = ROZ_CzyMoznaRezerwowacNaMiejsca , 
            @ROZ_StandardowaIloscMiejsc_old = ROZ_StandardowaIloscMiejsc , 
            @ROZ_MaksymalnaIloscMiejsc_old = ROZ_MaksymalnaIloscMiejsc , 
            @ROZ_KolejnoscNaGrafiku_old = ROZ_KolejnoscNaGrafiku , 
            @ROZ_KolejnoscNaGrafikuHotel_old = ROZ_KolejnoscNaGrafikuHotel , 
            @ROZ_DIRID_old = ROZ_DIRID , 
            @ROZ_CzyRozliczacProporcjonalnie_old = ROZ_CzyRozliczacProporcjonalnie , 
            @ROZ_CzasPrzygotowaniaMinut_old = ROZ_CzasPrzygotowaniaMinut , 
            @ROZ_CzasSprzataniaMinut_old = ROZ_CzasSprzataniaMinut , 
            @ROZ_CzyCenaZaleznaOdDniaWykupienia_old = ROZ_CzyCenaZaleznaOdDniaWykupienia , 
            @ROZ_CzyPokojWHotelu_old = ROZ_CzyPokojWHotelu , 
            @ROZ_CzyAktywny_old = ROZ_CzyAktywny , 
            @ROZ_ARTIDCalosc_old = ROZ_ARTIDCalosc , 
            @ROZ_ARTIDMiejsce_old = ROZ_ARTIDMiejsce , 
            @ROZ_CzyWymagaObslugi_old = ROZ_CzyWymagaObslugi , 
            @ROZ_IloscOverBookingu_old = ROZ_IloscOverBookingu , 
            @ROZ_CzyKontrolowacGodzinyOtwarcia_old = ROZ_CzyKontrolowacGodzinyOtwarcia , 
            @ROZ_CzasInterwalu_old = ROZ_CzasInterwalu , 
            @ROZ_CzyWymagaWskazaniaZabiegu_old = ROZ_CzyWymagaWskazaniaZabiegu , 
            @ROZ_Kolor_old = ROZ_Kolor , 
            @ROZ_CzyDostepneOnline_old = ROZ_CzyDostepneOnline , 
            @ROZ_Opis_old = ROZ_Opis , 
            @ROZ_CzyPokojWirtualny_old = ROZ_CzyPokojWirtualny , 
            @ROZ_CzyBlokowacDostawkiDlaOnLine_old = ROZ_CzyBlokowacDostawkiDlaOnLine , 
            @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob_old = ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob , 
            @ROZ_SSPID_old = ROZ_SSPID  
        FROM ROZ_RodzajeZasobow
        WHERE ROZ_ID = @ROZ_ID

        if (
            @ROZ_ID <> @ROZ_ID_old or 
            (@ROZ_LOKID <> @ROZ_LOKID_old or (@ROZ_LOKID is null and @ROZ_LOKID_old is not null) or (@ROZ_LOKID is not null and @ROZ_LOKID_old is null)) or 
            @ROZ_Nr <> @ROZ_Nr_old or 
            @ROZ_Nazwa <> @ROZ_Nazwa_old or 
            @ROZ_CzyDozwolonaSprzedazDlaEndUsera <> @ROZ_CzyDozwolonaSprzedazDlaEndUsera_old or 
            @ROZ_CzyNalezyWpisywacDaneOsob <> @ROZ_CzyNalezyWpisywacDaneOsob_old or 
            @ROZ_CzyMoznaRezerwowacNaMiejsca <> @ROZ_CzyMoznaRezerwowacNaMiejsca_old or 
            @ROZ_StandardowaIloscMiejsc <> @ROZ_StandardowaIloscMiejsc_old or 
            @ROZ_MaksymalnaIloscMiejsc <> @ROZ_MaksymalnaIloscMiejsc_old or 
            @ROZ_KolejnoscNaGrafiku <> @ROZ_KolejnoscNaGrafiku_old or 
            @ROZ_KolejnoscNaGrafikuHotel <> @ROZ_KolejnoscNaGrafikuHotel_old or 
            @ROZ_DIRID <> @ROZ_DIRID_old or 
            @ROZ_CzyRozliczacProporcjonalnie <> @ROZ_CzyRozliczacProporcjonalnie_old or 
            @ROZ_CzasPrzygotowaniaMinut <> @ROZ_CzasPrzygotowaniaMinut_old or 
            @ROZ_CzasSprzataniaMinut <> @ROZ_CzasSprzataniaMinut_old or 
            @ROZ_CzyCenaZaleznaOdDniaWykupienia <> @ROZ_CzyCenaZaleznaOdDniaWykupienia_old or 
            @ROZ_CzyPokojWHotelu <> @ROZ_CzyPokojWHotelu_old or 
            @ROZ_CzyAktywny <> @ROZ_CzyAktywny_old or 
            (@ROZ_ARTIDCalosc <> @ROZ_ARTIDCalosc_old or (@ROZ_ARTIDCalosc is null and @ROZ_ARTIDCalosc_old is not null) or (@ROZ_ARTIDCalosc is not null and @ROZ_ARTIDCalosc_old is null)) or 
            (@ROZ_ARTIDMiejsce <> @ROZ_ARTIDMiejsce_old or (@ROZ_ARTIDMiejsce is null and @ROZ_ARTIDMiejsce_old is not null) or (@ROZ_ARTIDMiejsce is not null and @ROZ_ARTIDMiejsce_old is null)) or 
            @ROZ_CzyWymagaObslugi <> @ROZ_CzyWymagaObslugi_old or 
            (@ROZ_IloscOverBookingu <> @ROZ_IloscOverBookingu_old or (@ROZ_IloscOverBookingu is null and @ROZ_IloscOverBookingu_old is not null) or (@ROZ_IloscOverBookingu is not null and @ROZ_IloscOverBookingu_old is null)) or 
            @ROZ_CzyKontrolowacGodzinyOtwarcia <> @ROZ_CzyKontrolowacGodzinyOtwarcia_old or 
            @ROZ_CzasInterwalu <> @ROZ_CzasInterwalu_old or 
            @ROZ_CzyWymagaWskazaniaZabiegu <> @ROZ_CzyWymagaWskazaniaZabiegu_old or 
            (@ROZ_Kolor <> @ROZ_Kolor_old or (@ROZ_Kolor is null and @ROZ_Kolor_old is not null) or (@ROZ_Kolor is not null and @ROZ_Kolor_old is null)) or 
            @ROZ_CzyDostepneOnline <> @ROZ_CzyDostepneOnline_old or 
            (@ROZ_Opis <> @ROZ_Opis_old or (@ROZ_Opis is null and @ROZ_Opis_old is not null) or (@ROZ_Opis is not null and @ROZ_Opis_old is null)) or 
            @ROZ_CzyPokojWirtualny <> @ROZ_CzyPokojWirtualny_old or 
            @ROZ_CzyBlokowacDostawkiDlaOnLine <> @ROZ_CzyBlokowacDostawkiDlaOnLine_old or 
            @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob <> @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob_old or 
            (@ROZ_SSPID <> @ROZ_SSPID_old or (@ROZ_SSPID is null and @ROZ_SSPID_old is not null) or (@ROZ_SSPID is not null and @ROZ_SSPID_old is null)) 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE ROZ_RodzajeZasobow with (ROWLOCK) SET 
       ROZ_ID = @ROZ_ID, 
       ROZ_LOKID = @ROZ_LOKID, 
       ROZ_Nr = @ROZ_Nr, 
       ROZ_Nazwa = @ROZ_Nazwa, 
       ROZ_CzyDozwolonaSprzedazDlaEndUsera = @ROZ_CzyDozwolonaSprzedazDlaEndUsera, 
       ROZ_CzyNalezyWpisywacDaneOsob = @ROZ_CzyNalezyWpisywacDaneOsob, 
       ROZ_CzyMoznaRezerwowacNaMiejsca = @ROZ_CzyMoznaRezerwowacNaMiejsca, 
       ROZ_StandardowaIloscMiejsc = @ROZ_StandardowaIloscMiejsc, 
       ROZ_MaksymalnaIloscMiejsc = @ROZ_MaksymalnaIloscMiejsc, 
       ROZ_KolejnoscNaGrafiku = @ROZ_KolejnoscNaGrafiku, 
       ROZ_KolejnoscNaGrafikuHotel = @ROZ_KolejnoscNaGrafikuHotel, 
       ROZ_DIRID = @ROZ_DIRID, 
       ROZ_CzyRozliczacProporcjonalnie = @ROZ_CzyRozliczacProporcjonalnie, 
       ROZ_CzasPrzygotowaniaMinut = @ROZ_CzasPrzygotowaniaMinut, 
       ROZ_CzasSprzataniaMinut = @ROZ_CzasSprzataniaMinut, 
       ROZ_CzyCenaZaleznaOdDniaWykupienia = @ROZ_CzyCenaZaleznaOdDniaWykupienia, 
       ROZ_CzyPokojWHotelu = @ROZ_CzyPokojWHotelu, 
       ROZ_CzyAktywny = @ROZ_CzyAktywny, 
       ROZ_ARTIDCalosc = @ROZ_ARTIDCalosc, 
       ROZ_ARTIDMiejsce = @ROZ_ARTIDMiejsce, 
       ROZ_CzyWymagaObslugi = @ROZ_CzyWymagaObslugi, 
       ROZ_IloscOverBookingu = @ROZ_IloscOverBookingu, 
       ROZ_CzyKontrolowacGodzinyOtwarcia = @ROZ_CzyKontrolowacGodzinyOtwarcia, 
       ROZ_CzasInterwalu = @ROZ_CzasInterwalu, 
       ROZ_CzyWymagaWskazaniaZabiegu = @ROZ_CzyWymagaWskazaniaZabiegu, 
       ROZ_Kolor = @ROZ_Kolor, 
       ROZ_CzyDostepneOnline = @ROZ_CzyDostepneOnline, 
       ROZ_Opis = @ROZ_Opis, 
       ROZ_CzyPokojWirtualny = @ROZ_CzyPokojWirtualny, 
       ROZ_CzyBlokowacDostawkiDlaOnLine = @ROZ_CzyBlokowacDostawkiDlaOnLine, 
       ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob = @ROZ_CzyRezerwacjaOnLineNaKonkretnyZasob, 
       ROZ_SSPID = @ROZ_SSPID 
    WHERE ROZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ROZ_ID FROM DELETED) ELSE @ROZ_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ROZ_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ROZ_ID,
            @LOG_Tabela = 'ROZ_RodzajeZasobow',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ROZ_RodzajeZasobow'

END
";
     // The caller receives the filled object. No database work happens here.
     return _o;
   }

   /// <summary>
   /// Empty constructor. All content comes from the static CreateStoredObject.
   /// </summary>
   public AutoTrigger_ROZ_RodzajeZasobow_Update()
   {
   }

 }
}
