using System;
using System.Diagnostics;
using System.IO;

namespace Narzedzia
{
    /// <summary>
    /// Uruchamia program zewnętrzny (sterownik urządzenia) z katalogu Katalog i czeka na jego
    /// zakończenie. Opis błędu ostatniego uruchomienia zostaje w OpisBledu.
    /// </summary>
    public class UruchomienieProgramuZewnetrznego
    {
        private string m_strNazwaProgramu = string.Empty;
        private string m_strKatalog = string.Empty;
        private string m_strOpisBledu = string.Empty;

        public string NazwaProgramu
        {
            get { return m_strNazwaProgramu; }
            set { m_strNazwaProgramu = value ?? string.Empty; }
        }

        public string Katalog
        {
            get { return m_strKatalog; }
            set { m_strKatalog = value ?? string.Empty; }
        }

        public string OpisBledu
        {
            get { return m_strOpisBledu; }
        }

        /// <summary>
        /// Uruchamia program z parametrami. Przy czasie 0 tylko go startuje; w przeciwnym razie
        /// czeka na koniec najwyżej p_iCzasOczekiwaniaSekund sekund, a po tym czasie zabija proces
        /// i zwraca false. Okno programu jest ukryte, chyba że p_bCzyPokazacOkno.
        /// </summary>
        public bool Wykonaj(string p_strParametry, int p_iCzasOczekiwaniaSekund, bool p_bCzyPokazacOkno)
        {
            m_strOpisBledu = string.Empty;
            ProcessStartInfo Start = new ProcessStartInfo(Path.Combine(m_strKatalog, m_strNazwaProgramu), p_strParametry ?? string.Empty);
            Start.WorkingDirectory = m_strKatalog;
            Start.UseShellExecute = false;
            Start.CreateNoWindow = !p_bCzyPokazacOkno;
            Process Program;
            try
            {
                Program = Process.Start(Start);
            }
            catch (Exception ex)
            {
                m_strOpisBledu = ex.Message;
                return false;
            }
            if (Program == null)
            {
                m_strOpisBledu = "Nie uruchomiono programu " + m_strNazwaProgramu;
                return false;
            }
            if (p_iCzasOczekiwaniaSekund <= 0) return true;
            if (!Program.WaitForExit(p_iCzasOczekiwaniaSekund * 1000))
            {
                m_strOpisBledu = "Przekroczony czas działania programu " + m_strNazwaProgramu;
                try { Program.Kill(); }
                catch (Exception) { }
                return false;
            }
            return true;
        }
    }
}
