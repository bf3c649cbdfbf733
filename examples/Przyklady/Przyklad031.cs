using System;
using DanePobrane;
using Narzedzia;
using RalvoLia.S4HISAK;

namespace Przyklady
{
    /// <summary>
    /// 031 RalvoLia: czyta kartę lojalnościową ISAK (tryb SQL, instancja ISAK2.0SQL), zapisuje i zatwierdza w ISAK
    /// transakcję punktów rachunku z bazy programu, wypisuje opis karty i jej punkty. Jak kasa czyta konfigurację stanowiska
    /// (dzielnik punktów, grupa kontrahentów ISAK) przed kartą. Potrzebuje bazy programu i bazy ISAK (stubs/ISAK) na
    /// zastępczym SQL Server (stubs/SqlServer).
    /// </summary>
    public static class Przyklad031
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 6)
            {
                Console.WriteLine("Przyklady.exe 031 <serwer ISAK.baza> <terminal ISAK> <login> <hasło> <karta> <DSR_ID rachunku>");
                return 1;
            }
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje() || !new OdczytKonfiguracji().Odczytaj())
            {
                Console.WriteLine(Napisy.Napis("Błąd odczytu konfiguracji stanowiska"));
                return 1;
            }
            Parametry.ISAKInstancja = "ISAK2.0SQL";
            Parametry.ISAKADRESSerwera = args[0];
            Parametry.ISAKIDStanowiska = int.Parse(args[1]);
            Parametry.ISAKLogin = args[2];
            Parametry.ISAKHaslo = args[3];
            string strKarta = args[4];

            try
            {
                ISAKabstract isak = ISAK.Get(0);
                Console.Write(isak._PodajPelnyOpisKarty(strKarta));
                string strIDTransakcji = string.Empty;
                isak._ZapiszTransakcje(strKarta, 0, long.Parse(args[5]), 0, ref strIDTransakcji);
                Console.WriteLine("Transakcja " + strIDTransakcji + ", zatwierdzenie: " + isak._ZatwierdzTransakcje(strIDTransakcji));
                Console.Write(isak._PodajOpisPunktow(strKarta));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            return 0;
        }
    }
}
