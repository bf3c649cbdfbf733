using System;
using System.Linq;
using DanePobrane;
using Kontrolki;
using Narzedzia;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe &lt;numer części&gt; &lt;argumenty&gt;: uruchamia przykład części, która jest biblioteką programu spoza
    /// tego drzewa; przykład robi to, co zrobiłby jej program wywołujący.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string[] tab_strArgumenty = args.Skip(1).ToArray();
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "003": return Przyklad003.Uruchom(tab_strArgumenty);
                case "007": return Przyklad007.Uruchom(tab_strArgumenty);
                case "008": return Przyklad008.Uruchom(tab_strArgumenty);
                case "013": return Przyklad013.Uruchom(tab_strArgumenty);
                case "014": return Przyklad014.Uruchom(tab_strArgumenty);
                case "016": return Przyklad016.Uruchom(tab_strArgumenty);
                case "020": return Przyklad020.Uruchom(tab_strArgumenty);
                case "023": return Przyklad023.Uruchom(tab_strArgumenty);
                case "031": return Przyklad031.Uruchom(tab_strArgumenty);
                case "033": return Przyklad033.Uruchom(tab_strArgumenty);
                case "035": return Przyklad035.Uruchom(tab_strArgumenty);
                default:
                    Console.WriteLine("Przyklady.exe <003|007|008|013|014|016|020|023|031|033|035> <argumenty>");
                    return 1;
            }
        }

        /// <summary>
        /// Start programu zaplecza przed jego oknami (ProceduraStartowa, StartManager): połączenie z pliku programu,
        /// konfiguracja stanowiska, moduł Chef, dane pobrane (z kontrolą licencji) i logowanie operatora; zwraca 0 albo kod błędu.
        /// </summary>
        public static int ZalogujZaplecze(string p_strLogin, string p_strHaslo)
        {
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje() || !new OdczytKonfiguracji().Odczytaj())
            {
                Console.WriteLine(Napisy.Napis("Błąd odczytu konfiguracji stanowiska"));
                return 2;
            }
            DaneStale.RodzajAplikacji = EnumRodzajAplikacji.Chef;
            if (!DanePobraneKlasa.Pobierz())
            {
                Console.WriteLine(Napisy.Napis("Błąd pobierania danych"));
                return 3;
            }
            LogowanieOperatora.Get().Start();
            if (LogowanieOperatora.Get().Zaloguj(p_strLogin, p_strHaslo, string.Empty, 0) < 0)
            {
                Console.WriteLine(Napisy.Napis("Nieprawidłowy login lub hasło"));
                return 4;
            }
            return 0;
        }
    }
}
