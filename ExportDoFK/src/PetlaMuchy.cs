/*
 * Runs a periodic export on its own thread. Start launches WysylanieDoMuchy, which first reads an
 * interval and a day count from the VTECHFK semaphore, then repeatedly calls
 * SqlKomendy.PrzygotujDaneVtech for the last IloscDni days and sleeps for the interval. All state
 * is static and shared. Stop, or a bad semaphore value, sets m_bStop, which ends the loop and
 * writes a closing log entry.
 */
using System;
using System.Threading;
using Kontrolki;
using Narzedzia;
using SQLDostep;
namespace ExportDoFK
{
    public static class PetlaMuchy
    {
        #region ** definicje **
        private static Thread m_Watek;

        /// <summary>
        /// The value of this semaphore must hold minutes and days, for example "15|7".
        /// </summary>
        private static string NazwaSemafora = "VTECHFK";
        #endregion

        #region** Pola **

        /// <summary>
        /// One connection is reused by every export pass.
        /// </summary>
        private static SqlPolaczenie P = new SqlPolaczenie();
        private static bool m_bStop = false;
        public static bool _Stop
        {
            get { return m_bStop; }
            set { m_bStop = value; }
        }
        /// <summary>
        /// After setup this holds the sleep time in milliseconds, not minutes. A value of 0 means
        /// the settings have not been read yet.
        /// </summary>
        public static int IloscMinut = 10;
        public static int IloscDni = 10;
        #endregion
        #region** Metody **
        ///<summary>WysylanieDoMuchy</summary>
        public static void WysylanieDoMuchy()
        {
            // Resetting to 0 makes the first pass read the settings.
            IloscMinut = 0;
            while (!m_bStop)
            {

                if (IloscMinut == 0)
                {
                    // When the read state is "0", the loop sleeps for one second and checks again
                    // instead of reading the semaphore.
                    if (Semafory.StanOdczytywaniaZBazy != "0")
                    {
                        if (Semafory._WartoscSemafora(NazwaSemafora).Length == 0)
                        {
                            Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Brak semafora") + " " + NazwaSemafora);
                            m_bStop = true;
                        }
                        else
                        {
                            // Pipe, space, comma and semicolon all split the fields, and only the
                            // first two are used, so "15;7" gives 15 minutes and 7 days.
                            string[] dane =  Semafory._WartoscSemafora(NazwaSemafora).Split(
                           new Char[] { '|', ' ', ',', ';' });
                            if (dane.Length < 2)
                            {
                                Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Semafor VTECHFK ma wartość")
                                    + " " + Semafory._WartoscSemafora(NazwaSemafora) + " "+Napisy.Napis("Błąd startu"));
                                m_bStop = true;
                            }
                            else
                            {
                                // Minutes must parse and lie between 0 and int.MaxValue/60000
                                // (35791), so the conversion to milliseconds cannot overflow; 15
                                // becomes 900000. A value of 0 leaves IloscMinut at 0, so the next
                                // pass reads the semaphore again.
                                if (!int.TryParse(dane[0], out IloscMinut))
                                {
                                    Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Błąd wartości minut")
                                        + " " + dane[0] + " " + Napisy.Napis("Błąd startu"));
                                    m_bStop = true;
                                }
                                else
                                {
                                    if (!int.TryParse(dane[1], out IloscDni))
                                    {
                                        Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Błąd wartości dni")
                                            + " " + dane[1] + " " + Napisy.Napis("Błąd startu"));
                                        m_bStop = true;
                                    }
                                    else if (IloscMinut < 0 || IloscMinut > int.MaxValue / 60000)
                                    {
                                        Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Błąd wartości minut")
                                            + " " + dane[0] + " " + Napisy.Napis("Błąd startu"));
                                        m_bStop = true;
                                    }
                                    else
                                        IloscMinut *= 60000;

                                }
                            }
                        }
                    }
                    else Thread.Sleep(1000);
                    // Setup passes skip the export. Once IloscMinut is nonzero, the settings are
                    // not read again.
                    continue;
                }
                DateTime DataDo = DateTime.Today;
                // The window runs from IloscDni days before today up to today, both at midnight.
                // With 7 days on the 10th, it covers the 3rd to the 10th.
                DateTime DataOd = DateTime.Today.AddDays(-IloscDni);
                SqlKomendy.PrzygotujDaneVtech(P, DataOd, DataDo);
                // A stop request is seen only after this sleep ends, unless Stop aborts the
                // thread.
                Thread.Sleep(IloscMinut);
                
            }
            Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Koniec VTECH FK"));

        }
        ///<summary>Metoda Stop</summary>
        public static void Stop()
        {
            m_bStop = true;
            // Any exception from Abort is ignored, including the one raised when Start never
            // created the thread.
            try
            {
                m_Watek.Abort();
            }
            catch (Exception)
            {

            }
        }
        ///<summary>Metoda Start</summary>
        public static void Start()
        {
            try
            {
                Logowanie.ZapiszDoLoguBiezacego(Napisy.Napis("Start Vtech FK"));
                m_Watek = new Thread(new ThreadStart(WysylanieDoMuchy));
                m_Watek.Name = "PetlaMuchy";
                // As a foreground thread, it keeps the process alive until the loop ends.
                m_Watek.IsBackground = false;
                m_Watek.Priority = ThreadPriority.Normal;
                m_Watek.Start();
            }
            catch (Exception ee)
            {
                // If the thread cannot be created or started, the error is shown to the user
                // rather than thrown.
                MBox.PokazKomunikatBledu(ee.Message);
            }
        }

        #endregion
    }
}
