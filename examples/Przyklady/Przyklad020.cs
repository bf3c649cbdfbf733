using System;
using DanePobrane;
using Kontrolki;
using ModulRaportow;
using Narzedzia;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 020 &lt;typ raportu&gt; &lt;login&gt; &lt;hasło&gt;: jak program zaplecza: połączenie z pliku, konfiguracja
    /// stanowiska, dane (z licencją) i logowanie operatora, potem okno raportów typu w lokalach (FrmRaportyDlaLokali).
    /// Potrzebuje zastępczego SQL Servera (stubs/SqlServer) z bazą S4HdbStart.
    /// </summary>
    public static class Przyklad020
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Przyklady.exe 020 <typ raportu> <login> <hasło>");
                return 1;
            }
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
            if (LogowanieOperatora.Get().Zaloguj(args[1], args[2], string.Empty, 0) < 0)
            {
                Console.WriteLine(Napisy.Napis("Nieprawidłowy login lub hasło"));
                return 4;
            }
            using (FrmRaportyDlaLokali frmRaporty = new FrmRaportyDlaLokali(args[0]))
            {
                frmRaporty.ShowDialog();
            }
            return 0;
        }
    }
}
