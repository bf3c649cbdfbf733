/*
 * Appends one line per SQL command outcome to a daily text file under the common application data
 * folder, filtered by the "KDS.LogujSQL" switch. Get creates one shared instance on the first call
 * and sets the two static filters from the switch at that moment: "1" logs failures only, "2" logs
 * failures and successes, and any other value logs nothing. Zapisz builds the line and drops it if
 * its result kind is filtered out. Otherwise it writes the line while holding a per-instance
 * semaphore, so concurrent callers take turns appending.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Narzedzia;

namespace Aplikacja
{
    public class LogowanieSQL
    {
        #region POLA
        /// <summary>
        /// Logowanie błędów wykonań instrukcji SQL w pliku tekstowym.
        /// </summary>
        private static bool m_bLogujSQLBledy = false;
        /// <summary>
        /// Logowanie prawidłowych wykonań instrukcji SQL w pliku tekstowym.
        /// </summary>
        private static bool m_bLogujSQLPoprawne = false;
        /// <summary>
        /// Created with count 0 and maximum 1, then released once in the constructor, so it admits
        /// one writer at a time.
        /// </summary>
        private Semaphore m_semafor;
        protected static LogowanieSQL m_LogowanieSQL;
        #endregion 
        #region POLA INSTANCYJNE
        /// <summary>
        /// Fixed at construction, so the shared instance keeps writing to the file for the day it
        /// was created unless NazwaPlikuLogu is set.
        /// </summary>
        private string m_strNazwaPlikuLogu = string.Empty;
        #endregion POLA INSTANCYJNE
        #region KONSTRUKTORY
        protected LogowanieSQL()
        {
            m_semafor = new Semaphore(0, 1);
            m_semafor.Release();

            if (!Directory.Exists(KatalogLogow))
            {
                try
                {
                    Directory.CreateDirectory(KatalogLogow);
                }
                catch (Exception exc)
                {
                    // A failure to create the directory is only shown to the user; construction
                    // continues and later writes fail inside Zapisz.
                    MessageBox.Show(exc.Message);
                }
            }
            DateTime datNow = DateTime.Now;
            // Date parts are not zero-padded: month 3 and day 7 give a name ending in "_3_7.txt".
            m_strNazwaPlikuLogu = Path.Combine( KatalogLogow, "LOG_SQL_" + datNow.Year.ToString() + "_" + datNow.Month.ToString() + "_" + datNow.Day.ToString() + ".txt");
        }
        #endregion KONSTRUKTORY
        #region METODY
        #region METODY DOSTĘPU
        public string NazwaPlikuLogu
        {
            get 
            { 
                return m_strNazwaPlikuLogu; 
            }
            set
            {
                m_strNazwaPlikuLogu = value;
            }
        }

        public string KatalogLogow
        {
            get { return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"ZALTAREN\SQLLog"); }
        }
        #endregion
        #region METODY PUBLICZNE
        public static LogowanieSQL Get()
        {
            // The filters are read only here, so changing the switch later has no effect on an
            // instance that already exists.
            if (m_LogowanieSQL == null)
            {
                string log = Semafory._WartoscSemafora("KDS.LogujSQL");
                m_LogowanieSQL = new LogowanieSQL();
                if (log == "1")
                {
                    m_bLogujSQLBledy = true;
                }
                if (log == "2")
                {
                    m_bLogujSQLBledy = true;
                    m_bLogujSQLPoprawne = true;
                }
            }
            return m_LogowanieSQL;
        }
        //*************************************************************************************************
        public bool Zapisz(string p_strKomenda, EnumRezultatSQL p_enumRezultat)
        {
            // An empty comment means the line gets no trailing comment field.
            return Zapisz(p_strKomenda, p_enumRezultat, "");
        }
        //*************************************************************************************************
        public bool Zapisz(string p_strKomenda, EnumRezultatSQL p_enumRezultat, string p_strKomentarz)
        {
            StreamWriter l_SW = null;
            try
            {
                // Line layout: "timestamp | command | RESULT", plus " | comment" when a comment is
                // given.
                string linia = "";
                linia = linia + DateTime.Now.ToString() + " | " + p_strKomenda + " | ";
                // An enum value that matches none of the cases adds no result text, and the line
                // is then written whatever the filters say.
                switch (p_enumRezultat)
                {
                    case EnumRezultatSQL.Sukces:
                        linia = linia + "SUKCES";
                        // A filtered-out outcome returns true, the same as a successful write.
                        if (!m_bLogujSQLPoprawne)
                            return true;
                        break;
                    case EnumRezultatSQL.NiePolaczono:
                        if (!m_bLogujSQLBledy)
                            return true;
                        linia = linia + "NIE POLACZONO";
                        break;
                    case EnumRezultatSQL.BladWykonania:
                        if (!m_bLogujSQLBledy)
                            return true;
                        linia = linia + "BLAD WYKONANIA";
                        break;
                    case EnumRezultatSQL.PolacznieTransakcjiZamkniete:
                        if (!m_bLogujSQLBledy)
                            return true;
                        linia = linia + "POLACZENIE TRANSAKCJI ZAMKNIETE";
                        break;
                }

                // A null comment throws here; the outer catch shows the message and returns false.
                if (p_strKomentarz.Length > 0)
                    linia = linia + " | " + p_strKomentarz;

                // Waits with no timeout; the matching Release is in the finally below, so a failed
                // write cannot leave the semaphore taken.
                m_semafor.WaitOne();

                // Write errors are swallowed and the call still returns true.
                try
                {
                    l_SW = new StreamWriter(m_strNazwaPlikuLogu, true);
                    //Zapis zdarzenia w pliku
                    l_SW.WriteLine(linia);
                    l_SW.Close();
                }
                catch
                {
                }
                finally
                {
                    m_semafor.Release();
                }
                return true;
            }
            catch (Exception exc)
            {
                // Only exceptions raised before the file write reach here; they are shown in a
                // message box and give false.
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // Closing again covers a writer left open when an exception skipped the earlier
                // Close.
                if (l_SW != null)
                {
                    try
                    {
                        l_SW.Close();
                    }
                    catch (Exception exc1)
                    {
                        MessageBox.Show(exc1.Message);
                    }
                }
            }
            return false;
        }
        //*************************************************************************************************
        #endregion METODY PUBLICZNE
        #endregion METODY
    }
}
