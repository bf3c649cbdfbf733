using DanePobrane;
using PrintSpooler;

namespace Podstawa
{
    /// <summary>
    /// Praca w tle działającego modułu: odczyt znaczników zmian w bazie, który odświeża dane pobrane przez
    /// DanePobraneKlasa (ObslugaSemafora), i dla modułów drukujących spooler zamówień
    /// (PrintSpoolerEngineZamowienia). StartManager je uruchamia; procedura startowa zatrzymuje je na każdym
    /// wyjściu, także gdy nic nie ruszyło.
    /// </summary>
    public static class BuforNew
    {
        private static readonly object m_lock = new object();
        private static bool m_bOdswiezanieDanych = false;
        private static bool m_bSpoolerZamowien = false;

        public static void StartOdswiezaniaDanych()
        {
            lock (m_lock)
            {
                if (m_bOdswiezanieDanych)
                    return;
                ObslugaSemafora.Start();
                m_bOdswiezanieDanych = true;
            }
        }

        public static void StartSpooleraZamowien()
        {
            lock (m_lock)
            {
                if (m_bSpoolerZamowien)
                    return;
                PrintSpoolerEngineZamowienia.Get().Start();
                m_bSpoolerZamowien = true;
            }
        }

        /// <summary>
        /// Zatrzymuje to, co zostało uruchomione: spooler (zdejmuje jego blokady w bazie), potem odczyt zmian.
        /// </summary>
        public static void Stop()
        {
            lock (m_lock)
            {
                if (m_bSpoolerZamowien)
                {
                    PrintSpoolerEngineZamowienia.Get().Zakoncz();
                    m_bSpoolerZamowien = false;
                }
                if (m_bOdswiezanieDanych)
                {
                    ObslugaSemafora.Stop();
                    m_bOdswiezanieDanych = false;
                }
            }
        }
    }
}
