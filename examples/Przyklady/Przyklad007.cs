using System;
using EANs;

namespace Przyklady
{
    /// <summary>
    /// 007 EANs: odczyt kodu kreskowego etykiety (EAN-128 z prefiksem 019 lub EAN13) podanego jako argument;
    /// wypisuje jego pola albo błąd, którym kod go odrzuca.
    /// </summary>
    public static class Przyklad007
    {
        public static int Uruchom(string[] args)
        {
            try
            {
                EAN ean = new EAN(args[0]);
                Console.WriteLine("Prefiks: " + ean.Prefiks);
                Console.WriteLine("EAN13: " + ean.EAN13);
                Console.WriteLine("Typ: " + ean.Typ);
                Console.WriteLine("Ilość: " + ean.Ilosc + (ean.CzyKodWazony ? " (kod ważony)" : string.Empty));
                Console.WriteLine("Data przydatności: " + (ean.DataPrzydatnosci.HasValue ? ean.DataPrzydatnosci.Value.ToString("yyyy-MM-dd") : string.Empty));
                Console.WriteLine("Partia: " + ean.Partia);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 2;
            }
        }
    }
}
