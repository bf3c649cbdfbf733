/*
 * Writes installer log lines to an optional listener and to a monthly text file. Zapisz is the
 * single write path: it raises eventOnInfo with a timestamped copy of the text, then appends a
 * line to a file in Wspolne.LogFolder. The other write methods call it once per message, and
 * Finish only signals listeners through eventOnFinished.
 */
using System;
using System.IO;

namespace InstallHelper
{
    public class LogowanieInstallHelpera
    {
        public delegate void OnInfo(object sender, EventArgs ea);

        public event OnInfo eventOnInfo;

        public delegate void OnFinished(object sender, EventArgs ea);

        public event OnFinished eventOnFinished;

        protected static LogowanieInstallHelpera m_Log = null;

        /// <summary>
        /// Lazily creates one shared instance; objects built elsewhere with new are separate and
        /// have their own subscribers.
        /// </summary>
        public static LogowanieInstallHelpera Get()
        {
            if (m_Log == null)
                m_Log = new LogowanieInstallHelpera();

            return m_Log;
        }

        public void Zapisz(string p_str)
        {
            if (eventOnInfo != null)
            {
                // The reassigned text, which listeners receive as the sender, is also what the
                // file line below gets, so with a listener attached the file line carries both
                // timestamps.
                p_str = "\r\n" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " -> " + p_str;
                eventOnInfo(p_str, EventArgs.Empty);
            }

            if (Wspolne.LogFolder.Length == 0)
                return;

            StreamWriter writer = null;
            DateTime dt = DateTime.Now;
            // One file per calendar month, named dbLOG plus the four-digit year and two-digit
            // month, opened in append mode.
            string nazwaPliku = "dbLOG" + dt.Year.ToString("D4") + dt.Month.ToString("D2") + ".TXT";
            string pelnaNazwaPliku = Path.Combine(Wspolne.LogFolder, nazwaPliku);
            try
            {
                writer = new StreamWriter(pelnaNazwaPliku, true);
                writer.WriteLine(dt.ToString() + " -> " + p_str);
                writer.Flush();
            }
            catch
            {
                return;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        public void Zapisz(Exception p_ex)
        {
            Zapisz(p_ex.Message);
        }

        public void ZapiszZWewnetrznymi(Exception exc)
        {
            // Walks from the outer exception through each InnerException, writing the message and
            // then the stack trace for every level.
            for (Exception ex = exc; ex != null; ex = ex.InnerException)
            {
                Zapisz(ex.Message);
                Zapisz(ex.StackTrace);
            }
        }

        public void Finish()
        {
            if (eventOnFinished != null)
            {
                eventOnFinished(this, EventArgs.Empty);
            }
        }

    }
}
