/*
 * Holds enums used as numeric codes, backed by int or byte. Several of them give one value more
 * than one name, so the same number can appear under either spelling. Those aliases are written
 * with explicit values after the last implicit member, which keeps the numbering of the members
 * above them unchanged.
 */
namespace Narzedzia
{
    /// <summary>
    /// The numbers are Blokada 0, Brak 1, WymagaAutoryzacji 2, Posiada 3 and MozeAutoryzowac 4, so
    /// numeric comparison orders them in that sequence. Blokada, not Brak, is
    /// default(EnumMocUprawnien). A member added after Blokada without an explicit value would
    /// become 1 and alias Brak.
    /// </summary>
    public enum EnumMocUprawnien
    {
        /// <summary>
        /// Each alias is the same constant as its target. A switch therefore cannot list both,
        /// since case Brak and case eBrak are duplicate labels. ToString on the value 1 may return
        /// any of Brak, eBrak or brak.
        /// </summary>
        Brak = 1
        , WymagaAutoryzacji
        , Posiada
        , MozeAutoryzowac
        // Nazwy tych samych poziomów, jakich używają DanePobrane i ModulRaportow.
        , eBrak = Brak
        , brak = Brak
        , eWymagajPotwierdzenia = WymagaAutoryzacji
        , ePelny = Posiada
        , PelnaMoc = Posiada
        , eSuper = MozeAutoryzowac
        // Uprawnienie zablokowane dla wszystkich (EnumUprawnienia.ZeroWartosc).
        , Blokada = 0
    }

    /// <summary>
    /// Implicit values run from Transmisje = 1 to Test = 10, and no member is 0.
    /// </summary>
    public enum EnumGrupyUprawnien
    {
        Transmisje = 1
        , Aplikacja
        , Slowniki
        , KasaBank
        , Zamowienia
        , Magazyn
        , Sprzedaz
        , Raporty
        , POS
        , Test
    }

    public enum EnumNazwyNaFakturze
    {
        NazwaUslugi = 1
        , NazwaNaFakturzeLubNazwaUslugi
        , NazwaNaFakturzeLubNazwaArtykulu
        , NazwaArtykulu
    }

    /// <summary>
    /// The enum is byte-backed with every value explicit, and Nieokreslony = 0 is the default.
    /// </summary>
    public enum EnumGrupaDokumentu : byte
    {
        Nieokreslony = 0
        , MAGA = 1
        , SPRZ = 2
        , KASA = 3
        , BANK = 4
        , FVZA = 5
        , FVSP = 6
        , SNAT = 7
        
        , ZAMO = 8
        , ZAMP = 9
        , ZAMS = 10
    }
    /// <summary>
    /// Every value from 0 to 11 is written out, so members can be reordered without changing their
    /// numbers. Brak = 0 is the default.
    /// </summary>
    public enum EnumModulyLicencji : int
    {
        Brak = 0,
        SprzedazPOS = 1,
        SprzedazDelivery = 2,
        SprzedazFV = 3,
        Jadlospisy = 4,
        PlanowanieImprez = 5,
        KasaBank = 6,
        Magazyn = 7,
        SiecLokali = 8,
        ExportFK = 9,
        ExportHotel = 10,
        Analizy = 11
    }

 
    /// <summary>
    /// The base members are 1 to 13, from ASCII to Bez_ogonkow, and the aliases reuse 3 and 6. A
    /// new implicit member placed after ISO would take 7 and collide with CP852. New encodings
    /// therefore belong before the alias block or need an explicit number.
    /// </summary>
    public enum EnumKodowanieZnakow
    {
        ASCII = 1
        , WindowsPL
        , WindowsEE
        , Latin2
        , Mazovia
        , ISO8859_2
        , CP852
        , MeX
        , CorelDraw
        , Amiga
        , Mac
        , Slavonic
        , Bez_ogonkow
        //nazwy, pod którymi drukarki fiskalne i PrintSpooler wybierają te same kodowania
        , Windows_1250 = WindowsEE
        , Win1250 = WindowsEE
        , Windows1250 = WindowsEE
        , ISO = ISO8859_2
    }

    /// <summary>
    /// Values are implicit from Edycja = 1 to KomunikacjaZSystememLojalnosciowym = 61, with Inne
    /// fixed at 255. A member appended before Inne gets 62. The underlying type is int, so 255 is a
    /// fixed number here rather than a range limit.
    /// </summary>
    public enum EnumLogTypy
    {
        Edycja = 1
        , Dodawanie
        , Usuwanie
        , Autoryzacja
        , Storno
        , Rabat
        , Dzielenie
        , Laczenie
        , Przekazanie
        , Wyjscie
        , Otwarcie
        , LogowanieOpratora
        , UruchomienieFunkcji
        , OperacjaDokumentMagazynowy
        , OperacjaDokumentSprzedazy
        , ZmianaParametru
        , Drukowanie
        , WydrukParagonu
        , RachunekWstepny
        , OperacjaNierozchodowanychPonownyRozchod
        , OperacjaNierozchodowanychUsuwanie
        , OperacjaNierozchodowanychZamiennik
        , OperacjaKas_ECR
        , OperacjaNaKartachKlientow
        , ZmianaCeny
        , ZmianaFormyPlatnosci
        , ZamkniecieRachunku
        , RozliczenieOperatora
        , OperacjaNaDokumencieKasowoBankowym
        , PrzekazanieNaInnaSale
        , OperacjaNaFakturzeVAT
        , TelefonDzwoni
        , TelefonOdebrany
        , TelefonRozlaczony
        , DodanieNaCzarnaListe
        , UsuniecieZCzarnejListy
        , PowtornyWydrukParagonu
        , ZaznaczenieRachunku
        , OperacjaNaProfiluZestawienia
        , RezerwacjeHotel
        , MeldunkiHotel
        , RezerwacjeOczekujace
        , ProcesyProdukcyjne
        , DowolneZapytanieSQL
        , ZapytaniaOfertowe
        , ZamowieniaCentralneSurowcow
        , OperacjeCRM
        , WysylkaMailiISMS
        , OdczytMinibarku
        , WymianaInformacjiZSystemamiRezerwacji
        , EdycjaPulpitow
        , WpisanieFormPlatnosci
        , Napiwek
        , PrzypisanieKontrahenta
        , PrzypisanieRachunkuKelnerowi
        , StornoBezZamowienia
        , WartoscUstalona
        , ZmianaCennikaNaStale
        , ZmianaCennikaNaSesje
        , Zwrot
        , KomunikacjaZSystememLojalnosciowym
        , Inne = 255
    }

    /// <summary>
    /// The enum is byte-backed, with implicit values 1 to 9 from TXTE7N40K to GidKidCardLNFN, and 0
    /// has no name.
    /// </summary>
    public enum EnumImportKartTypy : byte
    {
        TXTE7N40K = 1
        , CSVEVOC
        , GARNOVANBRAVO
        , WFMAG
        , ListaOsobPrywatnych
        , NIPSkrNa2OpiZapNa1KOG
        , AbonamentyZmianowe
        , FormPol
        , GidKidCardLNFN
    }

    /// <summary>
    /// The values are Informacja 1, Ostrzezenie 2 and Blad 3, so numeric comparison follows
    /// declaration order.
    /// </summary>
    public enum EnumLogPoziomyInformacji
    {
        Informacja = 1
        , Ostrzezenie
        , Blad
    }

    /// <summary>
    /// polski = 0 makes it the default, so an unset field reads as polski. szwedzki is 1 and
    /// arabski is 2.
    /// </summary>
    public enum EnumJezykiKlawiatury
    {
        polski = 0
        , szwedzki
        , arabski
    }
}
