namespace Aplikacja
{
    /// <summary>
    /// Połączenie z bazą według konfiguracji KDS (configZALTAREN.dat, Aplikacja.KonfiguracjaPolaczenia):
    /// Narzedzia.SqlPolaczenie z danymi serwera tej konfiguracji.
    /// </summary>
    public class SqlPolaczenie : Narzedzia.SqlPolaczenie
    {
        public SqlPolaczenie()
            : base(KonfiguracjaPolaczenia.Serwer, KonfiguracjaPolaczenia.Haslo, KonfiguracjaPolaczenia.Uzytkownik, KonfiguracjaPolaczenia.BazaDanych, true)
        {
        }
    }
}
