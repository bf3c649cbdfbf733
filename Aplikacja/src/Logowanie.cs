/*
 * Writes timestamped text lines to a monthly log file, but only when the "KDS.LogujSQL" switch
 * read through Semafory equals "1". The constructor picks the target directory once, and an empty
 * m_strKatalog then means logging is off, so every Zapisz call returns false. ZapiszZWewnetrznymi
 * walks an exception chain and passes each message and stack trace to Zapisz.
 */
using System;
using System.IO;
using Narzedzia;

namespace Aplikacja
{
    public class Logowanie
    {
        /// <summary>
        /// Empty means disabled: it is set only when the switch is "1" and the directory exists or
        /// could be created.
        /// </summary>
        private string m_strKatalog = string.Empty;
        //*****************************************************************
        public Logowanie(string p_strKatalog)
        {
            if (Semafory._WartoscSemafora("KDS.LogujSQL") == "1")
            {
                //Aktywujemy logowanie do pliku
                if (p_strKatalog.Length == 0)
                    m_strKatalog = Katalogi.DebugLog;
                else
                    m_strKatalog = p_strKatalog;
                if (!Directory.Exists(m_strKatalog))
                {
                    // If creation fails, the directory is cleared, so later writes are skipped
                    // instead of throwing.
                    try
                    {
                        Directory.CreateDirectory(m_strKatalog);
                    }
                    catch { m_strKatalog = string.Empty;}
                }
            }
        }

        //*****************************************************************
        public bool Zapisz(string p_strZapis)
        {
            if (m_strKatalog.Length == 0)//jeśli nie udało się utworzyć katalogu
                return false;
            StreamWriter l_SW = null;
            DateTime datNow = DateTime.Now;
            // One file per calendar month: "LOG" plus a four-digit year and a two-digit month, so
            // month 3 ends in "03.TXT".
            string NazwaPlikuLogu = "LOG" + datNow.Year.ToString("D4") + datNow.Month.ToString("D2") + ".TXT";
            string NazwaPluku = Path.Combine(m_strKatalog, NazwaPlikuLogu);
            try
            {
                // true opens in append mode, creating the file if it is absent; the file is
                // reopened and closed on every call.
                l_SW = new StreamWriter(NazwaPluku, true);
                //Zapis zdarzenia w pliku
                l_SW.WriteLine(datNow.ToString() + " v." + DaneStale.WersjaProgramu + " -> " + p_strZapis);
                l_SW.Flush();

            }
            catch
            {
                // Any I/O failure is reported only through the false result.
                return false;
            }
            finally
            {
                if (l_SW != null)
                    l_SW.Close();
            }
            return true;
        }
        //*****************************************************************
        public void ZapiszZWewnetrznymi(Exception exc)
        {
            Exception item = exc;
            // Goes from the outermost exception through each InnerException in turn; the results
            // of Zapisz are ignored.
            while(item != null)
            {
                Zapisz(item.Message);
                Zapisz(item.StackTrace);
                item = item.InnerException;
            }
        } //public void ZapiszZWewnetrznymi(Exception exc)
    } //public class Logowanie
}
