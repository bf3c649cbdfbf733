/*
 * Defines shared enumerations that name small closed sets of choices, such as document kinds,
 * order-line states, SQL lock kinds, print and report modes, device commands and payment or hotel
 * integrations. The types hold no state and run no code; other code compares, stores or switches
 * on their members. Every member has an explicit number, so reordering declarations leaves values
 * unchanged, while renumbering changes what any stored integer maps to. Three enums give a second
 * name to an existing value. The two names compare equal, cannot both be case labels in one
 * switch, and it is unspecified which one ToString returns.
 */
using System;
using System.Windows.Forms;
using Kontrolki;
using DevExpress.XtraEditors;

namespace Narzedzia
{
    /// <summary>
    /// Values have deliberate gaps. Stock codes run 1 to 16 and then 21 to 25, cash and bank codes
    /// sit at 101, 102, 111 and 112, and invoice and order codes start at 200. A new member given a
    /// value already taken becomes an alias of that member, not a distinct kind. Brak at zero is
    /// also the value of an unset field.
    /// </summary>
    public enum EnumRodzajDokumentu
    {
        Brak = 0,

        PZ = 1,
        ZW = 2,

        MW = 3, //przychód wewnętrzny
        MP = 4, //przychód na podstawie przyjęcia zewnętrznego lub wewnętrznego

        RW = 5,
        PW = 6,
        WW = 7,

        RI = 8,
        KO = 9, //korekta ilościowa na podstawie wykazu manko/nadwyżka
        RZ = 10, //rozchód zewnętrzny
        RO = 11, //sprzedaż z punktu gastronomicznego
        PP = 12, //przyjęcie paragonu fiskalnego
        AS = 13, //sprzedaż krótka, a w praktyce transfer na inny magazyn

        TW = 14, //przychód całości obrotów w cenach nabycia z BD
        TP = 15, //przychód całości obrotów w cenach ewidencyjnych z BW

        RP = 16, //rozchód z punktu gastronomicznego mimo połączenia z RO jest znormalizowane i muszę to uwzględniaćt w procedurea rozchodów

        NZ = 21, //naliczenie zapasu
        JP = 22, //jadłospis planowany
        JZ = 23, //jadłospis zbiorczy
        PI = 24, //przeprowadzenie inwentaryzacji

        WZ = 25, //wysyłka towaru do odbiorcy - WZ



        KP = 101, //kasowy przychód
        KW = 102, //kasowy rozchód
        BP = 111, //bankowy przychód
        BW = 112, //bankowy rozchód

        FVZ = 200,
        FVS = 201,
        FKZ = 202,
        FKS = 203,
        SN = 210,

        ZAM = 220,
        ZMP = 225,
        ZMS = 226,

        URO = 230
    }

   
    /// <summary>
    /// No member is zero, so default(EnumStanZamowieniaLinijekSprzedazy) is an unnamed value.
    /// States are numbered 1 to 11 in declaration order, so a numeric comparison between two states
    /// follows that order.
    /// </summary>
    public enum EnumStanZamowieniaLinijekSprzedazy
    {
        Niezamowiony = 1,
        OczekujeNaZadanyCzas = 2,
        Zamowiony = 3,
        WydrukowanoZamowienie = 4,
        Wprodukcji = 5,
        Wyprodukowany = 6,
        DoOdbioru = 7,
        ZatwierdzonyDoOdbioru = 8,
        Wydany = 9,
        Podany = 10,
        Zakonczony = 11
    }
    /// <summary>
    /// Values run 1 to 8 with no zero member, so an unset field matches no sort option.
    /// </summary>
    public enum EnumSortowanieRachunkow
    {
        Kelner = 1,
        StolikOpis = 2,
        NajstarszyOtwarcie = 3,
        NajmlodszyOtwarcie = 4,
        NajstarszyDotkniecie = 5,
        NajmlodszyDotkniecie = 6,
        TypOtwarcia = 7,
        NumerRachunku = 8
    }
 

   

    /// <summary>
    /// Backed by byte, so every value must fit in 0 to 255. eAutoryzuj equals Autoryzacja (1) and
    /// ePOSPodpisujePracownika equals Podpis (5), so a switch may list only one name of each pair.
    /// </summary>
    public enum EnumTrybLogowania : byte
    {
        Logowanie = 0,
        Autoryzacja = 1,
        ZgloszenieDoPracy = 2,
        PrzekazanieRachunku = 3,
        WskazaniePracownika = 4,
        Podpis=5,
        // Nazwy trybów, jakich używa DanePobrane.
        eAutoryzuj = Autoryzacja,
        ePOSPodpisujePracownika = Podpis
    }
    

    public enum EnumSposobyDzialaniaPrzyBrakuSalda
    {
        BezRestrykcjiBezKontroli = 1,
        OstrzezeniePrzyBonowaniu = 2,
        ZakazBonowania = 3,
        ZakazOtwarciaRachunku = 4,
        BezRestrykcjiTylkoZmianaSalda = 5,
    }

   
 
    /// <summary>
    /// Brak at zero makes an unset field mean no output mode, and the real modes run 1 to 7.
    /// </summary>
    public enum EnumRodzajWydrukuRaportuCombit
    {
        Brak=0,
        Podglad = 1,
        WydrukZOpcjami = 2,
        SzybkiWydruk = 3,
        PodgladWydruk = 4,
        WysylkaEmailem = 5,
        EksportDoKatalogu = 6,
        PrzygotowanieDoWysylkiZbiorczejMailem = 7
    }
    

   
     
    /// <summary>
    /// Zero is a real command here, so an unset command value equals OdczytajCentrale, not an empty
    /// state.
    /// </summary>
    public enum EnumRozkazyPOC
    {
        OdczytajCentrale=0,
        Zablokuj=1,
        Odblokuj=2,
        UstawLimit=3,
        UstawBudzik=4,
        WylaczBudzik=5,
        PodajStan=6

    }
 
    /// <summary>
    /// Byte-backed. As in the command set above, zero is a real command, so default equals
    /// OdczytajKarte.
    /// </summary>
    public enum EnumRozkazyPOZ : byte
    {
        OdczytajKarte = 0,
        ZapiszKarte=1,
        KasujKarte =2
    }
    

    /// <summary>
    /// Values run 1 to 7 with no zero member.
    /// </summary>
    public enum EnumRodzajDokumentuKasowoBankowego
    {
        ZaplataRachunkuHotelowego = 1,
        AutomatycznyDokumentNaKoniecZmiany = 2,
        ResztaZBonow = 3,
        ResztaDoRachunku = 4,
        SplataKredytu = 5,
        WplataNaKontrahenta = 6,
        WplataDoRachunku = 7
    }
    /// <summary>
    /// Numbers 0 to 10 are contiguous. This type is separate from EnumRodzajDokumentu: a value of
    /// one cannot be compared with the other without a cast, and equal numbers are not linked. For
    /// example, Kasowy is 3 here, while 3 is MW there.
    /// </summary>
    public enum EnumTypDokumentu
    {
        Brak = 0,
        Magazynowy = 1,
        Sprzedazy = 2,
        Kasowy = 3,
        Bankowy = 4,
        FakturaVATZakupu = 5,
        FakturaVATSprzedazy = 6,
        SpisZNatury = 7,
        Zamowienie = 8,
        ZamowienieProdukcji = 9,
        ZamowienieSurowcow=10
    }
    /// <summary>
    /// Byte-backed with gaps at 4 to 9, 11, 14 to 20, 22 to 28 and 50 to 98. Stanowisko (49) and
    /// NrStanowiska (99) are distinct values, not aliases, so each names its own lock kind.
    /// </summary>
    public enum EnumTypBlokadySQL : byte
    {
        Brak = 0,
        Tabela = 1,
        KluczTabeli = 2,
        Rachunek = 3,
        ZamkniecieZmiany = 10,
        SpoolerZamowienia = 12,
        ZadanieSpooleraZamowien = 13,
        SprzedazPOS = 21,
        ZamowienieSurowcow = 29,
        DokumentMagazynowy = 30,
        DokumentSprzedazy = 31,
        DokumentKasowoBankowy = 32,
        FakturaVAT = 33,
        SpisZNatury = 34,
        Zamowienie=35,
        ZamowienieProdukcji=36,
        SerwisCentral=37,
        Hotel=38,
        KDS=39,
        OdczytRezerwacjiOnline = 40,
        ObslugaOgrzewania = 41,
        ObslugaPrzypomnienCRM = 42,
        KontrolaZywieniaHotelowegoWPOS = 43,
        ObslugaOdczytuDeliveryOnline=44,
        Single=45,
        ObslugaOdczytuUberEats=46,
        //blokady PrintSpoolera: spooler (PSZ) i rachunek w obsłudze spoolera (RSP); osobne wartości,
        //bo nazwa blokady w bazie to "klucz_nazwa" i musi być jednoznaczna
        PSZ = 47,
        RSP = 48,
        //blokada numeru stanowiska na czas pracy programu (Podstawa: drugi start tego numeru jest odrzucany)
        Stanowisko = 49,
        NrStanowiska = 99
    }

   
    

    public enum EnumRodzajKodowania : byte
    {
        Brak = 0,
        Latin2 = 1,
        Mazovia = 2
    }

    

    /// <summary>
    /// Byte-backed and numbered 1 to 61 with no gaps, so the next integration takes 62 and the
    /// ceiling is 255. There is no zero member, so an unset field holds an unnamed value.
    /// </summary>
    public enum EnumSystemyAutoryzacjiTransakcji:byte
    {
        Chart=1,
        DMPlaza=2,
        FIDELIO=3,
        Golf=4,
        SIHOT=5,
        Pensionnaire=6,
        Brilliant=7,
        S4H=8,
        VIVO=9,
        CELTOi3070 =10,
        PaytelNovitus = 11,
        PROHOTT=12,
        InterfaceSoftech=13,
        BriliantWymuszona = 14,
        Amber = 15,
        COMSAS = 16,
        BriliantWyszukiwanie = 17,
        NovitusSOHO=18,
        S4HIB = 19,
        BriliantWymuszonyLimit = 20,
        Przeslanie = 21,
        BaseSystem = 22,
        PlazaBukowina = 23,
        S4HZamki = 24,
        PEP = 25,
        DMPLAZATYLKOKARTA =26,
        FirstData422=27,
        Briliant102SPLIT = 28,
        Briliant102SPLITWymuszenieNumeru = 29,
        Briliant102SPLITSzukaniePokoiPodobnych = 30,
        PayBackKiss=31,
        Starlight=32,
        S4HBazaNiesynchronizowana=33,
        PZBSimprom = 34,
        FirstDataVX820Ethernet=35,
        S4HSPA=36,
        ELAVON10=37,
        SIHOTNOWY = 38,
        ELAVON10Uproszczony = 39,
        ProelTronicCashPro2000=40,
        KGHM=41,
        ePOSSPECTRA = 42,
        FirstDataVX520Ethernet = 43,
        REVOPayments = 44,
        PZBSimpromPasazerski = 45,
        eService = 46,
        KGHMProfilaktykaGotowana = 47,
        SOHIS = 48,
        KGHMBony=49,
        BankPekao = 50,
        SixPaymentServices = 51,
        RenritecMada=52,
        KWHotel=53,
        Geidea=54,
        HolidayHotel=55,
        FirstDataOLD=56,
        TrustSmartSolutions=57,
        PayTelNowy=58,
        mPOSapipay=59,
        Fitnet=60,
        PEP2021 =61
    }

    /// <summary>
    /// Pusta is 1, so zero is unnamed. enumPrzegladanie and Zapisany share 4, and enumModyfikacja
    /// and Edycja share 2, so a test against either name of a pair matches both.
    /// </summary>
    public enum EnumStanFormatki
    {
        Pusta = 1,
        Edycja = 2,
        BladZapisu = 3,
        Zapisany = 4,
        // Nazwy stanów, jakich używa ModulRaportow: przeglądanie zapisanych danych i ich modyfikacja.
        enumPrzegladanie = Zapisany,
        enumModyfikacja = Edycja
    }
    /// <summary>
    /// Eight alias names map onto the five non-zero values, and only Brak has a single name. For
    /// example, DrukarkaTekstowa, TekstowaNaZasob and DrukujDo are all 1. Enum.GetName for 1 may
    /// return any of them, and parsing any of the three yields 1.
    /// </summary>
    public enum EnumTypWynikuSpoolera
    {
        Brak = 0,
        DrukarkaTekstowa = 1,
        PlikTekstowy = 2,
        Status = 3,
        DrukarkaRaportu = 4,
        DrukarkaFiskalna = 5,
        //nazwy używane przez PrintSpooler (PSZ_PSTID i wydruk rachunku)
        TekstowaNaZasob = DrukarkaTekstowa,
        DrukujDo = DrukarkaTekstowa,
        TxtDoPliku = PlikTekstowy,
        KopiujDo = PlikTekstowy,
        NieWykonuj = Status,
        MELLELIA = DrukarkaRaportu,
        FiskalNaZasob = DrukarkaFiskalna,
        DrukujDF = DrukarkaFiskalna
    }
    /// <summary>
    /// Wolny is zero, so the default value of this type is Wolny.
    /// </summary>
    public enum EnumStanDostawyZPOS
    {
        Wolny = 0,
        Zwrocony = 1,
        WDrodze = 2,
        Dostarczony = 3,
        Nierozliczony = 4,
        Rozliczony = 5
    }
   
    /// <summary>
    /// Brak at zero is the default value.
    /// </summary>
    public enum EnumRodzajNapiwku
    {
        Brak = 0,
        Reczny = 1,
        AutomatycznyWlaczony = 2,
        AutomatycznyWylaczony = 3,
        WlaczonyNaStale = 4
    }
    

   
   
   
    public enum EnumRodzajEkranuKontrahentowPOS
    {
        Lista = 1,
        Przyciski = 2
    }
    
   
   
    public enum EnumSposobPokazywaniaOknaRaportu
    {
        Brak = 0,
        NieModalnie = 1,
        Modalnie = 2,
        WydrukNatychmiast = 3
    }
    

    public enum EnumSposobyBonowaniaArtykulow
    {
        Tradycyjny = 1,
        Pionowy = 2,
        Szybki = 3
    }
    public enum EnumSystemyMonitoringuTypy
    {
        Brak = 0,
        NOVUS = 1,
        DELTA = 2,
        GEOVISION=3,
        USB=4,
        BCS=5
    }
    
    /// <summary>
    /// Values run 1 to 6 with no zero member.
    /// </summary>
    public enum EnumRodzajPliku
    {
        DAT = 1,
        PSZ = 2,
        APP = 3,
        APP_UPG=4,
        BON=5,
        RTXT=6
    }
    

    /// <summary>
    /// Values run 1 to 12 with no zero member, so an unset field holds an unnamed value.
    /// </summary>
    public enum EnumTypyPozycjiLinijekSprzedazy
    {

        Standard = 1,
        Zestaw = 2,
        Pizza = 3,
        Domyslny = 4,
        Dodany = 5,
        Usuniety = 6,
        Glowny = 7,
        Dowoz = 8,
        Tip = 9,
        Auto = 10,
        AutoWynos = 11,
        Opakowanie = 12
    }

    /// <summary>
    /// Byte-backed, so the largest usable value is 255, and the current maximum is 152. Declaration
    /// order differs from numeric order: 141 and 142 are declared before 137 to 140, which is
    /// harmless because each value is explicit. Unused ranges are 6 to 99 and 146 to 149.
    /// </summary>
    public enum EnumRodzajZestawieniaSzczegolowo:byte
    {
        Brak = 0,
        RaportyKontrahentow = 1,
        RaportySprzedazyWInnymCenniku = 2,
        RaportyArtykulowWarunkiDostawy = 3,
        RaportCechArtykulow = 4,
        RaportRealizacjiZalozen=5,
        RaportArtykulyPizzeZestawy = 100,
        RaportTransakcji = 101,
        RaportSprzedazyPelny = 102,
        RaportSprzedazyKosztowej = 103,
        RaportStanowMagazynowych = 104,
        RaportDokumentowMagazynowych = 105,
        RaportBilans = 106,
        RaportRejestrFakturVAT = 107,
        RaportKasowy = 108,
        RaportRozchodowanychArtykulow = 109,
        RaportProwizjiPracownikow = 110,
        RaportZywienia = 111,
        RaportArtykuly = 112,
        RaportDziennikPracySystemu = 113,
        RaportHistoriiArtykulow = 114,
        RaportZmianyPOS = 115,
        RaportBilansTowarowy = 116,
        RaportSprzedazyPorownawczy = 117,
        RaportCzasuPracy = 118,
        RaportBramekBiletowych=119,
        RaportRezerwacji=120,
        RaportManagerski=121,
        RaportBilansKasowy=122,
        RaportStanuKasy=123,
        RaportyFinansowePOS=124,
        RaportyLicznikowAlkoholi=125,
        Rozrachunki=126,
        RaportStatusowPokoi=127,
        RaportZywieniaGosci=128,
        RaportMarzTransferowych=129,
        RaportKoncesjiAlkoholu=130,
        RaportPorownanieIlosci=131,
        RaportWplywowHotelowych=132,
        RaportWplywowNaZasoby=133,
        RaportSprzedazySklepowy=134,
        RaportOblozeniaPokoi=135,
        RaportZywieniaIloscLudzi=136,
        RaportRachunkowZaZasoby = 141,
        RaportWplywowHotelowychZRezerwacjami = 142,
        RaportJadlospisow=137,
        RaportZakupow = 138,
        RaportZywieniaUproszczony=139,
        RaportPorownaniaDostawiZamowien = 140,
        RaportySzczegolyRachunku = 143,
        RaportMenadzerskiHotelowy=144,
        RaportWykonaniaRezerwacji=145,
        ExportFK=150,
        KomunikacjaZKasami=151,
        RaportyFinansowePOSZbiorcze=152
        
    }
    
    public enum EnumRodzajRaportuCombit
    {
        Brak=0,
        Lista = 1,
        Etykiety = 2
    }
    
    
    /// <summary>
    /// Starts at zero, so the default value equals PrzesuniecieCalejGrupy.
    /// </summary>
    public enum EnumRodzajOperacjiNaDiagramie
    {
        PrzesuniecieCalejGrupy = 0,
        WyrownanieDatMeldunkow = 1
    }
    

    public enum EnumRodzajZestawienia
    {
        Brak = 0,
        Raport = 1,
        Analiza = 2
    }

    /// <summary>
    /// Zaden at zero is the default value.
    /// </summary>
    public enum EnumRodzajUsuwaniaFaktury
    {
        Zaden=0,
        UsuniecieFaktury=1,
        AnulowanieFaktury=2
    }

    

    

    /// <summary>
    /// Nieustalony at zero is the default value.
    /// </summary>
    public enum EnumTypyKontrahentow
    {
        Nieustalony = 0,
        Firma = 1,
        Osoba = 2,
        Anonim = 3
    }
    /// <summary>
    /// Register kinds run 1 to 6 with no zero member.
    /// </summary>
    public enum EnumTypyRejestrowFakturVAT
    {
        Sprzedazy = 1,
        Zakupu = 2,
        RR = 3,
        Proforma = 4,
        Wewnetrzna = 5,
        Marza = 6
    }
}
