namespace ModulRaportow
{
    /// <summary>
    ///  Rodzaje operacji wykonywanych na raportach
    /// </summary>
    public enum EnumRodzajOperacjiNaRaporcie
    {
        /// <summary>Brak</summary>
        Brak=0,
        /// <summary>Wydruk</summary>
        Wydruk=1,

        /// <summary>Podgląd</summary>
        Podglad=2,

        /// <summary>Edycja</summary>
        Edycja=3,

        /// <summary>Usuwanie</summary>
        Usuwanie=4,

        /// <summary>Dodanie nowego wg. zdefiniowanych wzorców</summary>
        DodanieNowego=5,

        /// <summary>Wczytanie z pliku</summary>
        WczytanieZPliku=6,

        /// <summary>Zapisanie do pliku</summary>
        ZapisanieDoPliku=7,

        /// <summary>Ustawienie jako domyślny szyblik</summary>
        UstawJakoDomyslny=8,

        /// <summary>Podgląd i wydruk raportu</summary>
        PodgladWydruk=9,

        /// <summary>Ukrycie raportu</summary>
        Ukrycie=10,

        /// <summary>Odkrycie raportu</summary>
        Odkrycie=11,

        /// <summary>Zmiana ustawień p.poż na ustawienia dla sieci - dotyczy tylko knf (knfGe)</summary>
        ZmianaDlaSieci=12,

        /// <summary>Zmiana ustawień drukarki sieciowe na dla sspr2100/2200</summary>
        ZmianaDlaSSP = 13
    }
}
