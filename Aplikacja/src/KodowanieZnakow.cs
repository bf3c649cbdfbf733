namespace Aplikacja
{
    /// <summary>
    /// Zmiana kodowania polskich liter (Narzedzia.Kodowanie); ASCII to tekst bez ogonków.
    /// </summary>
    public static class KodowanieZnakow
    {
        public static string ZmienKodowanieCiaguZnakow(string p_strTekst, EnumKodowanieZnakow p_Z, EnumKodowanieZnakow p_Na)
        {
            Narzedzia.EnumKodowanieZnakow Na = p_Na == EnumKodowanieZnakow.ASCII ? Narzedzia.EnumKodowanieZnakow.Bez_ogonkow : (Narzedzia.EnumKodowanieZnakow)p_Na;
            return Narzedzia.Kodowanie.ZmienKodowanieCiaguZnakow(p_strTekst, (Narzedzia.EnumKodowanieZnakow)p_Z, Na);
        }
    }
}
