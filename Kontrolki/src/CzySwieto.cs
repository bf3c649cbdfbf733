namespace Kontrolki
{
    using System;

    /// <summary>
    /// Holiday checks. The configured list, when it is not empty, takes priority over computed
    /// dates.
    /// </summary>
    public static class CzySwieto
    {
        // Sprawdza czy to dzień świąteczny w oparciu o wyliczenie. Wyjątki to boże ciało i wielkanoc.
        public static bool CzyJestSwietemWyliczonym(DateTime Dzien)
        {
            // Sprawdzam, czy to nie Nowy Rok czy Trzech Króli
            if (Dzien.Month == 1 & Dzien.Day == 1)
                {
                return true;
                }

            if (Dzien.Month == 1 & Dzien.Day == 6)
                {
                return true;
                }

            // Sprawdzam czy to nie święta majowe
            if (Dzien.Month == 5 & Dzien.Day == 1)
                {
                return true;
                }

            if (Dzien.Month == 5 & Dzien.Day == 3)
                {
                return true;
                }

            // Sprawdzam czy to nie Wniebowzięcie Najświętszej MB
            if (Dzien.Month == 8 & Dzien.Day == 15)
                {
                return true;
                }

            // Sprawdzam czy to nie Wszystkich Świętych
            if (Dzien.Month == 11 & Dzien.Day == 1)
                {
                return true;
                }

            // Sprawdzam czy to nie Święto Niepodległości
            if (Dzien.Month == 11 & Dzien.Day == 11)
                {
                return true;
                }

            // Sprawdzam czy to nie Boże Narodzenie
            if (Dzien.Month == 12 & Dzien.Day == 25)
                {
                return true;
                }

            if (Dzien.Month == 12 & Dzien.Day == 26)
                {
                return true;
                }

            // Wyliczam datę Wielkanocy. Jeżeli było to Boże Ciało lub drugi dzień Wielkanocy to zwraca True;
            int G = Dzien.Year % 19;
            int C = Dzien.Year % 4;
            int D = Dzien.Year % 7;
            int I, X;

            I = ((G * 19) + 24) % 30;
            X = ((2 * C) + 4 * D + 6 * I + 5) % 7;

            // Corrections that keep Easter on or before 25 April.
            if (I == 29 & X == 6)
                {
                I = I - 7;
                }

            if (I == 28 & X == 6 & G > 10)
                {
                I = I - 7;
                }

            DateTime WielkaNoc = new DateTime(Dzien.Year, 3, 22);

            WielkaNoc = WielkaNoc.AddDays(I + X);

            // Sprawdzam czy to nie drugi dzień Wielkanocy

            if (Dzien.Date.AddDays(-1) == WielkaNoc)
                {
                return true;
                }

            // Sprawdzam czy to nie Boże Ciało
            if (Dzien.Date.AddDays(-60) == WielkaNoc)
                {
                return true;
                }

            return false;
            }
/// <summary>
        /// Metoda, która sprawdza czy dzień jest świętem.
        /// </summary>
        /// <param name="Dzien">Data sprawdzanego dnia.</param>
        /// <returns>Funkcja zwraca wartość logiczną, która informuje czy sprawdzany dzień jest dniem świątecznym.</returns>
        public static bool CzyJestSwietem(DateTime Dzien)
            {
            // Sprawdza czy dzień znajduje się na liście świąt pobranych z PARAMETRY
            if (ParametryKontrolek.ListaSwiat.Contains(Dzien.Date))
                {
                return true;
                }

            // Jeżeli lista świąt z PARAMETRÓW nie jest pusta, to tylko ona decyduje.
            // W przeciwnym wypadku sprawdzane jest, czy dzień jest dniem
            // świątecznym wyliczonym

            if (ParametryKontrolek.ListaSwiat.Count > 0)
                {
                return false;
                }
            else
                {
                return CzyJestSwietemWyliczonym(Dzien);
                }
            }

        /// <summary>
        /// Metoda, która sprawdza czy dzień jest dniem wolnym.
        /// </summary>
        /// <param name="Dzien">Data sprawdzanego dnia.</param>
        /// <returns>Funkcja zwraca wartość TRUE, jeżeli sprawdzany dzień jest wolny.</returns>
        public static bool CzyJestWolny(DateTime Dzien)
        {
            if (ParametryKontrolek.CzyNiedzielaWeekend() && Dzien.DayOfWeek == DayOfWeek.Sunday)
                {
                return true;
                }

            if (ParametryKontrolek.CzyPoniedzialekWeekend() && Dzien.DayOfWeek == DayOfWeek.Monday)
                {
                return true;
                }

            if (ParametryKontrolek.CzyWtorekWeekend() && Dzien.DayOfWeek == DayOfWeek.Tuesday)
                {
                return true;
                }

            if (ParametryKontrolek.CzySrodaWeekend() && Dzien.DayOfWeek == DayOfWeek.Wednesday)
                {
                return true;
                }

            if (ParametryKontrolek.CzyCzwartekWeekend() && Dzien.DayOfWeek == DayOfWeek.Thursday)
                {
                return true;
                }

            if (ParametryKontrolek.CzyPiatekWeekend() && Dzien.DayOfWeek == DayOfWeek.Friday)
                {
                return true;
                }

            if (ParametryKontrolek.CzySobotaWeekend() && Dzien.DayOfWeek == DayOfWeek.Saturday)
                {
                return true;
                }

            return CzyJestSwietem(Dzien);
        }
        
        }
}
