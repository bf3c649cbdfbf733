using System;
using DanePobrane;
using KasyECR;
using Narzedzia;

namespace Przyklady
{
    /// <summary>
    /// Kasy ECR (016): jak zaplecze programu czyta połączenie z pliku programu, konfigurację stanowiska i dane pobrane,
    /// loguje operatora (login i hasło z argumentów), sprawdza jego uprawnienie do transmisji z kasami i otwiera okno
    /// FrmTransmisjaECR (odczyt sprzedaży kas do bazy, zerowanie, programowanie towarów). Potrzebuje zastępczego SQL Servera
    /// (stubs/SqlServer) i kasy zastępczej (stubs/KasaECR) pod adresem z opisu połączenia stanowiska sprzedaży.
    /// </summary>
    public static class Przyklad016
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Przyklady.exe 016 <login> <hasło>");
                return 1;
            }
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje())
            {
                return 1;
            }
            DaneStale.RodzajAplikacji = Kontrolki.EnumRodzajAplikacji.Chef;
            if (!new OdczytKonfiguracji().Odczytaj() || !DanePobraneKlasa.Pobierz())
            {
                Console.WriteLine(Napisy.Napis("Błąd pobierania danych"));
                return 2;
            }
            LogowanieOperatora.Get().Start();
            if (LogowanieOperatora.Get().Zaloguj(args[0], args[1], string.Empty, 0) < 0)
            {
                Console.WriteLine(Napisy.Napis("Nieprawidłowy login lub hasło"));
                return 3;
            }
            if (!LogowanieOperatora.Get().CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.TransmisjaZKasamiECR, "Transmisja z kasami ECR", true, true))
            {
                return 4;
            }
            using (FrmTransmisjaECR frmTransmisja = new FrmTransmisjaECR())
            {
                frmTransmisja.ShowDialog();
            }
            return 0;
        }
    }
}
