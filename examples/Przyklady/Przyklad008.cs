using System;
using System.Windows.Forms;
using DanePobrane;
using ExportDoFK;
using Narzedzia;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 008 FK|JPK &lt;login&gt; &lt;hasło&gt;: jak zaplecze (Chef) po starcie - połączenie z pliku programu,
    /// konfiguracja stanowiska, dane pobrane i zalogowany operator - otwiera eksport do systemu FK (FrmExportFK) albo
    /// Jednolity Plik Kontrolny (FrmJednolityPlikKontrolny); okres, format i plik wybiera użytkownik. Potrzebuje
    /// zastępczego serwera SQL (stubs/SqlServer) i polecenia cmd ze stubs/WindowsCmd na PATH (kontrola licencji).
    /// </summary>
    public static class Przyklad008
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 3 || (args[0].ToUpper() != "FK" && args[0].ToUpper() != "JPK"))
            {
                Console.WriteLine("Przyklady.exe 008 FK|JPK <login> <hasło>");
                return 1;
            }
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje())
            {
                Console.WriteLine("Brak połączenia z bazą danych");
                return 2;
            }
            if (!new OdczytKonfiguracji().Odczytaj())
            {
                Console.WriteLine("Błąd odczytu konfiguracji stanowiska");
                return 3;
            }
            DaneStale.RodzajAplikacji = Kontrolki.EnumRodzajAplikacji.Chef;
            if (!DanePobraneKlasa.Pobierz())
            {
                Console.WriteLine("Błąd pobierania danych");
                return 4;
            }
            LogowanieOperatora.Get().Start();
            if (LogowanieOperatora.Get().Zaloguj(args[1], args[2], string.Empty, 0) < 0)
            {
                Console.WriteLine("Nieprawidłowy login lub hasło");
                return 5;
            }
            using (Form frmOkno = args[0].ToUpper() == "FK" ? (Form)new FrmExportFK() : new FrmJednolityPlikKontrolny())
            {
                Console.WriteLine("Zalogowany operator: " + ZalogowanyUzytkownik.Imie + " " + ZalogowanyUzytkownik.Nazwisko);
                frmOkno.ShowDialog();
            }
            return 0;
        }
    }
}
