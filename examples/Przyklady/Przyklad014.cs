using System;
using BeltaLix;

namespace Przyklady
{
    /// <summary>
    /// 014 BeltaLix: klucz pokoju dla gościa od dziś na podaną liczbę dni, zakodowany przez serwer kluczy (ServeurEAC,
    /// w stubs/ServeurEAC): Przyklady.exe 014 &lt;adres serwera&gt; &lt;obiekt&gt; &lt;pokój&gt; &lt;dni&gt; &lt;gość&gt;; wypisuje klucz
    /// albo kod błędu. Pusty adres: adres z rejestru.
    /// </summary>
    public static class Przyklad014
    {
        public static int Uruchom(string[] args)
        {
            string strKod = string.Empty, strWyswietlane = args[4], strOpcja = string.Empty;
            int nWynik = new ComHotelus().CreeClefLocauxHotelus(args[0], args[1], args[2], DateTime.Now, int.Parse(args[3]), args[4], ref strKod, 1, 0, ref strWyswietlane, ref strOpcja);
            Console.WriteLine(nWynik == 0 ? "Klucz: " + strKod : "Błąd: " + nWynik);
            return nWynik == 0 ? 0 : 2;
        }
    }
}
