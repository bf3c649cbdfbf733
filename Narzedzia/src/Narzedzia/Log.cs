using System;
using System.Diagnostics;


namespace Narzedzia
{
	/// <summary>
	/// Klasa do logowania procesów aplikacji
	/// </summary>
	public class Log
	{
        #region Zmienne
        /// <summary>
        /// Wrapper around a TraceSource named after the given source; listeners and switch levels
        /// for that name come from the application configuration.
        /// </summary>
        private string m_strNazwaZrodla;
        private TraceSource m_tsZrodlo;
        #endregion
        public Log(string p_strNazwaZrodla)
        {
            m_strNazwaZrodla = p_strNazwaZrodla;
            m_tsZrodlo = new TraceSource(m_strNazwaZrodla);
        }
        /// <summary>
        /// The finalizer flushes and closes the source, so entries may stay buffered until garbage
        /// collection runs.
        /// </summary>
        ~Log()
        {
            mZamknij();
        }
        /// <summary>
        /// Metoda zamykająca plik z loggiem
        /// </summary>
        private void mZamknij()
        {
            // zamykanie loggera
            try
            {
                m_tsZrodlo.Flush();
                m_tsZrodlo.Close();
            }
            catch
            {
                // ewentualny błąd przy zamykaniu pliku
            }
        }
        /// <summary>
        /// Metoda opróżniająca bufor źródła logu
        /// </summary>
        /// <param name="p_tetTyp">Typ informacji do przyjęcia</param>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Komunikat informacji</param>
        /// <param name="p_aoArgumenty">Opcjonalne argumenty komunikatu</param>
        private void mTrace(TraceEventType p_tetTyp, int p_iID, string p_strKomunikat, params object[] p_aoArgumenty)
        {
            m_tsZrodlo.Flush();
        }

        #region BladKrytyczny
        /// <summary>
        /// Zapis błędu krytycznego
        /// </summary>
        /// <param name="p_iID">ID błędu</param>
        /// <param name="p_strKomunikat">Komunikat błędu</param>
        public void BladKrytyczny(int p_iID, string p_strKomunikat)
        {
            mBladKrytyczny(p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Zapis błędu krytycznego
        /// </summary>
        /// <param name="p_iID">ID błędu</param>
        /// <param name="ex">Wyjątek z błędem krytycznym</param>
        public void BladKrytyczny(int p_iID, Exception ex)
        {
            // Only ex.Message is used here, while Debuggowanie(int, Exception) uses ex.ToString()
            // and so also includes the stack trace.
            mBladKrytyczny(p_iID, "Niespodziewany wyjątek: {0}", ex.Message);
        }
        /// <summary>
        /// Zapis błędu krytycznego
        /// </summary>
        /// <param name="p_iID">ID błędu</param>
        /// <param name="p_strKomunikat">Komunikat błędu</param>
        private void mBladKrytyczny(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Critical, p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Zapis błędu krytycznego
        /// </summary>
        /// <param name="p_iID">ID błędu</param>
        /// <param name="p_strFormat">Format komunikatu powiązany dynamicznym ciągiem argumentów</param>
        /// <param name="p_aoArgumenty">Dynamiczny ciąg argumentów powiązanych z formatem komunikatu</param>
        private void mBladKrytyczny(int p_iID, string p_strFormat, params object[] p_aoArgumenty)
        {
            mTrace(TraceEventType.Critical, p_iID, p_strFormat, p_aoArgumenty);
        }
        #endregion
        #region Blad
        /// <summary>
        /// Zapis błędu
        /// </summary>
        /// <param name="p_iID">ID błędu</param>
        /// <param name="p_strKomunikat">Komunikat błędu</param>
        public void Blad(int p_iID, string p_strKomunikat)
        {
            mBlad(p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Zapis błędu
        /// </summary>
        /// <param name="p_iID">ID błędu</param>
        /// <param name="p_strKomunikat">Komunikat błędu</param>
        private void mBlad(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Error, p_iID, p_strKomunikat);
        }
        #endregion
        #region Ostrzezenie
        /// <summary>
        /// Zapis ostrzeżenia
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">treść ostrzeżenia</param>
        public void Ostrzezenie(int p_iID, string p_strKomunikat)
        {
            mOstrzezenie(p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Zapis ostrzeżenia
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">treść ostrzeżenia</param>
        private void mOstrzezenie(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Warning, p_iID, p_strKomunikat);
        }
        #endregion
        #region Informacja
        /// <summary>
        /// Zapis informacji w logu
        /// </summary>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        public void Informacja(string p_strKomunikat)
        {
            // Messages written without an ID get ID 0.
            mInformacja(0, p_strKomunikat);
        }
        /// <summary>
        /// Zapis informacji w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        public void Informacja(int p_iID, string p_strKomunikat)
        {
            mInformacja(p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Zapis informacji w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        private void mInformacja(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Information, p_iID, p_strKomunikat);
        }
        #endregion
        #region Debuggowanie
        /// <summary>
        /// Zapis informacji do debugu w logu
        /// </summary>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        public void Debuggowanie(string p_strKomunikat)
        {
            // Debug messages without an ID get ID 1000, which keeps them apart from the ID-0
            // default used by Informacja.
            Debuggowanie(1000, p_strKomunikat);
        }
        /// <summary>
        /// Zapis informacji do debugu w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        public void Debuggowanie(int p_iID, string p_strKomunikat)
        {
            mDebuggowanie(p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Metoda obsługująca zapis informacji do debugu w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="ex">Wyjąteg</param>
        public void Debuggowanie(int p_iID, Exception ex)
        {
            mDebuggowanie(p_iID, "Niespodziewany wyjątek: {0}", ex.ToString());
        }
        /// <summary>
        /// Zapis informacji do debugu w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        private void mDebuggowanie(int p_iID, string p_strKomunikat)
        {
            // Debug entries use TraceEventType.Information, so a switch filtering on type cannot
            // tell them apart from Informacja.
            mTrace(TraceEventType.Information, p_iID, p_strKomunikat);
        }
        /// <summary>
        /// Zapis informacji do debugu w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strFormat">Format komunikatu powiązany dynamicznym ciągiem argumentów</param>
        /// <param name="p_aoArgumenty">Dynamiczny ciąg argumentów powiązanych z formatem komunikatu</param>
        private void mDebuggowanie(int p_iID, string p_strFormat, params object[] p_aoArgumenty)
        {
            mTrace(TraceEventType.Information, p_iID, p_strFormat, p_aoArgumenty);
        }
        #endregion
        #region Start
        /// <summary>
        /// Zapis informacji o starcie procedury w logu
        /// </summary>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        public void Start(string p_strKomunikat)
        {
            mStart(0, p_strKomunikat);
        }
        /// <summary>
        /// Zapis informacji o starcie procedury w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        private void mStart(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Start, p_iID, p_strKomunikat);
        }
        #endregion
        #region Stop
        /// <summary>
        /// Zapis informacji o stopie procedury w logu
        /// </summary>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        public void Stop(string p_strKomunikat)
        {
            mStop(0, p_strKomunikat);
        }
        /// <summary>
        /// Zapis informacji o stopie procedury w logu
        /// </summary>
        /// <param name="p_iID">ID informacji</param>
        /// <param name="p_strKomunikat">Informacja do zapisania</param>
        private void mStop(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Stop, p_iID, p_strKomunikat);
        }
        #endregion
    }
}
