using System;
using System.Threading;
using CyvoVia.Tapi3;

namespace Przyklady
{
    /// <summary>
    /// 013 CyvoVia.Tapi3: czeka na połączenie przychodzące z TAPI i wypisuje numer dzwoniącego:
    /// Przyklady.exe 013 [&lt;sekundy oczekiwania, domyślnie 60&gt;]. Zamiast TAPI Windows: stubs/Tapi3 (libole32.so
    /// w LD_LIBRARY_PATH), numery dzwoniących z pliku lub FIFO wskazanego przez TAPI3_POLACZENIA.
    /// </summary>
    public static class Przyklad013
    {
        public static int Uruchom(string[] args)
        {
            string strNumer = null;
            using (ManualResetEvent odebrane = new ManualResetEvent(false))
            {
                using (TTapi tapi = new TTapi())
                {
                    tapi.TE_CALLNOTIFICATION += (s, e) =>
                    {
                        Interlocked.CompareExchange(ref strNumer, e.Call.get_CallInfo(CALLINFO_STRING.CIS_CALLERIDNUMBER), null);
                        odebrane.Set();
                    };
                    tapi.Initialize();
                    if (!odebrane.WaitOne(TimeSpan.FromSeconds(args.Length > 0 ? int.Parse(args[0]) : 60)))
                    {
                        Console.WriteLine("Brak połączenia przychodzącego");
                        return 2;
                    }
                }
            }
            Console.WriteLine("Dzwoni: " + strNumer);
            return 0;
        }
    }
}
