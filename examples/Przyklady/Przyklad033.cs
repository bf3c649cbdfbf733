/*
 * Shows the TorroVex settings window, then prints the synchronization settings as loaded by a
 * second, separate TorroVex object. The output therefore reflects only what CzytajKonfiguracje can
 * read back, not the state left in the object that showed the window. Exit code 2 means nothing
 * could be read; 0 means success.
 */
using System;
using TorroVex;

namespace Przyklady
{
    /// <summary>
    /// 033 TorroVex: okno ustawień synchronizacji (FrmKonfiguracja) na ustawieniach z pliku TorroVex.dat; po zatwierdzeniu
    /// zapisane ustawienia są odczytane z pliku na nowo i wypisane.
    /// </summary>
    public static class Przyklad033
    {
        public static int Uruchom(string[] args)
        {
            new global::TorroVex.TorroVex().ZmienKonfiguracje();
            global::TorroVex.TorroVex odczyt = new global::TorroVex.TorroVex();
            if (!odczyt.CzytajKonfiguracje())
            {
                Console.WriteLine("Brak zapisanej konfiguracji");
                return 2;
            }
            Console.WriteLine("Serwer lokalny: " + odczyt.SerwerLokalny.TypStanowiska + " " + odczyt.SerwerLokalny.NrStanowiska + " " + odczyt.SerwerLokalny.Serwer + " " + odczyt.SerwerLokalny.BazaDanych);
            // Each target is printed only when its sending flag is set. Dictionary data may go to
            // several servers, transaction data to one.
            if (odczyt.WysylajDaneTransakcyjne)
                Console.WriteLine("Dane transakcyjne do: " + odczyt.SerwerWysylajDaneTransakcyjne.Uzytkownik + " " + odczyt.SerwerWysylajDaneTransakcyjne.Opis);
            if (odczyt.WysylajDaneSlownikowe)
                foreach (KonfiguracjaSerwera serwer in odczyt.SerweryWysylajDaneSlownikowe)
                    Console.WriteLine("Dane słownikowe do: " + serwer.Nazwa + " " + serwer.Uzytkownik + " " + serwer.Opis);
            return 0;
        }
    }
}
