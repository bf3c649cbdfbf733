namespace Aplikacja
{
    /// <summary>
    /// Rodzaje różnego typu KDS'ów.
    /// </summary>
    public enum EnumKDSRodzaje
    {
        /// <summary>
        /// Zwykły KDS.
        /// </summary>
        Zwykly,
        /// <summary>
        /// Uproszczony KDS.
        /// </summary>
        Uproszczony,
        /// <summary>
        /// Przywoływacz KDS.
        /// </summary>
        Przywolywacz,
        /// <summary>
        /// Zwykły z filtrem szczegółów KDS.
        /// </summary>
        ZwyklyZFiltremSzczegolow,
        /// <summary>
        /// Uproszczony z filtrem szczegółów KDS.
        /// </summary>
        UproszczonyZFiltremSzczegolow,
        /// <summary>
        /// Elementarny KDS.
        /// </summary>
        Elementarny,
        /// <summary>
        /// Wydawka KDS.
        /// </summary>
        Wydawka        
    };
    
    /// <summary>
    /// Kodowania znaków.
    /// </summary>
    public enum EnumKodowanieZnakow
    {
        /// <summary>
        /// ASCII.
        /// </summary>
        ASCII = 1,
        /// <summary>
        /// WindowsPL.
        /// </summary>
        WindowsPL = 2,
        /// <summary>
        /// WindowsEE.
        /// </summary>
        WindowsEE = 3,
        /// <summary>
        /// Latin2.
        /// </summary>
        Latin2 = 4,
        /// <summary>
        /// Mazovia.
        /// </summary>
        Mazovia = 5,
        /// <summary>
        /// ISO8859-2.
        /// </summary>
        ISO8859_2 = 6,
        /// <summary>
        /// CP-852.
        /// </summary>
        CP852 = 7,
        /// <summary>
        /// MeX.
        /// </summary>
        MeX = 8,
        /// <summary>
        /// CorelDraw.
        /// </summary>
        CorelDraw = 9,
        /// <summary>
        /// Amiga.
        /// </summary>
        Amiga = 10,
        /// <summary>
        /// Mac.
        /// </summary>
        Mac = 11,
        /// <summary>
        /// Slavonic.
        /// </summary>
        Slavonic = 12
    };
    
    /// <summary>
    /// Rodaje zdarzeń.
    /// </summary>
    public enum EnumRodzajZdarzenia : byte
    {
        /// <summary>
        /// Żadne zdarzenie.
        /// </summary>
        Brak = 0,
        /// <summary>
        /// Zmiana rachunków w POS.
        /// </summary>
        ZmianaRachunkowPOS = 1,
        /// <summary>
        /// Zmiana rachunków w POS w KDS.
        /// </summary>
        ZmianaRachunkowPOSKDS = 2,
        /// <summary>
        /// Zmiana rezerwacji.
        /// </summary>
        ZmianaRezerwacji = 3,
        /// <summary>
        /// Zmiana meldunków.
        /// </summary>
        ZmianaMeldunkow = 4,
        /// <summary>
        /// Zmiana dokumentów magazynowych.
        /// </summary>
        ZmianaDokumentowMagazynowych = 5,
        /// <summary>
        /// Zmiana dokumentów sprzedaży.
        /// </summary>
        ZmianaDokumentowSprzedazy = 6,
        /// <summary>
        /// Zmiana parametrów.
        /// </summary>
        ZmianaParametrow = 7,
        /// <summary>
        /// Zmiana rozkazów w centrali.
        /// </summary>
        ZmianaRozkazowCentrali = 8,
        /// <summary>
        /// Zmiana rozkazów w bonowniku.
        /// </summary>
        ZmianaRozkazowBonownika = 9,
        /// <summary>
        /// Zmiana poleceń DF.
        /// </summary>
        ZmianaPolecenDF = 10,
        /// <summary>
        /// Przyjęcie rachunku z zewnątrz.
        /// </summary>
        PrzyjecieRachunkuZZewnatrz = 11,
        /// <summary>
        /// Przyjęcie rezerwacji z zewnątrz.
        /// </summary>
        PrzyjecieRezerwacjiZZewnatrz = 12,
        /// <summary>
        /// Zmiana bazy towarów.
        /// </summary>
        ZmienionoBazeTowarow = 13,
        /// <summary>
        /// Zmiana bazy kontrahentów.
        /// </summary>
        ZmienionoBazeKontrahentow = 14,
        /// <summary>
        /// Wysłanie wiadomości.
        /// </summary>
        WyslanoWiadomosc = 15,
        /// <summary>
        /// Zmiana faktur VAT.
        /// </summary>
        ZmianaFakturVAT = 16,
        /// <summary>
        /// Zmiana tabeli rezerwacji tymczasowych.
        /// </summary>
        ZmianaTabeliRezerwacjiTymczasowych = 17,
        /// <summary>
        /// Wyjście z rachunku w POSie.
        /// </summary>
        WyjscieZRachunkuPOS = 18,
        /// <summary>
        /// Inne zdarzenie.
        /// </summary>
        Inne = 255
    };
    
    /// <summary>
    /// Rezultat wykonania procedury SQL.
    /// </summary>
    public enum EnumRezultatSQL
    {
        /// <summary>
        /// Wykonano.
        /// </summary>
        Sukces = 0,
        /// <summary>
        /// Nie połączono się.
        /// </summary>
        NiePolaczono = 1,
        /// <summary>
        /// Błąd wykonania.
        /// </summary>
        BladWykonania = 2,        
        /// <summary>
        /// Połączenie transakcji zamknięte.
        /// </summary>
        PolacznieTransakcjiZamkniete = 3,
    }
    
    /// <summary>
    /// Stan zamówienia linijek sprzedaży.
    /// </summary>
    public enum EnumStanZamowieniaLinijekSprzedazy
    {
        /// <summary>
        /// Numbering starts at 1, so the enum's default value 0 matches no named state. A field
        /// that was never assigned therefore reads as an unnamed value rather than as Niezamowiony.
        /// Each value is written out explicitly, so reordering or inserting members leaves the
        /// existing numbers unchanged. Any number already stored outside the program keeps its
        /// meaning only if no value is reused or shifted.
        /// </summary>
        Niezamowiony = 1,
        OczekujeNaZadanyCzas = 2,
        Zamowiony = 3,
        WydrukowanoZamowienie = 4,
        /// <summary>
        /// The spelling Wprodukcji, with a lower-case p, is part of the member name. Parsing a name
        /// string with Enum.Parse is case-sensitive by default, so that spelling must be matched
        /// exactly.
        /// </summary>
        Wprodukcji = 5,
        Wyprodukowany = 6,
        DoOdbioru = 7,
        ZatwierdzonyDoOdbioru = 8,
        Wydany = 9,
        Podany = 10,
        /// <summary>
        /// Zakonczony holds the highest value, 11. A new state added after it should take 12 rather
        /// than renumber the ones above.
        /// </summary>
        Zakonczony = 11
    }
    
    /// <summary>
    /// Typy pozycji rachunków.
    /// </summary>
    public enum EnumTypyPozycjiLinijekSprzedazy
    {
        /// <summary>
        /// As with the preparation states, numbering starts at 1. A default or unassigned value of
        /// 0 is therefore not a named line type.
        /// </summary>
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
        /// <summary>
        /// Opakowanie holds the highest value, 12. Giving a new type a number already in use would
        /// make the two types indistinguishable once converted to an integer.
        /// </summary>
        Opakowanie = 12
    };    
    
    /// <summary>
    /// Metody odczytu numeru z modemu.
    /// </summary>
    public enum MetodyOdczytuModemu
    {
        /// <summary>
        /// Brak is 0, so it is also the default value of this enum. An unset setting therefore
        /// means that no caller number is read from the modem.
        /// </summary>
        Brak = 0,
        /// <summary>
        /// The name follows the modem AT command for caller-ID reporting.
        /// </summary>
        ATCID = 1,
        /// <summary>
        /// The name follows the AT+CLCC command, which lists the current calls together with the
        /// calling number.
        /// </summary>
        ATCLCC = 2
    };    
}
