using System;

namespace DriverZamkaRoger
{
    /// <summary>
    /// Obsługa wyjątków drivera.
    /// </summary>
    public static class Blad
    {
        /// <summary>
        /// Zapisuje wyjątek do dziennika, gdy p_bDoLogu.
        /// </summary>
        public static void Obsluz(Exception p_ex, bool p_bDoLogu)
        {
            if (p_bDoLogu)
            {
                Logowanie.ZapiszDoLogu(p_ex.GetType().Name + ": " + p_ex.Message);
            }
        }
    }
}
