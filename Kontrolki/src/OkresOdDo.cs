/*
 * Holds a date range; the constructor stores start in Od and end in Do.
 */
using System;

namespace Kontrolki
{
    public class OkresOdDo
    {
        public DateTime Od;
        public DateTime Do;

        public OkresOdDo(DateTime Poczatek, DateTime Koniec)
        {
            this.Od = Poczatek;
            this.Do = Koniec;
        }
    }
}
