/*
 * Reads key=value settings from Semafory.ini in the startup directory and from the database.
 * Database values take priority over file values for the same key. The file is parsed again only
 * when its last write time changes; each lookup starts with that check. Keys are compared in upper
 * case with dots removed, and duplicate keys keep their first value and show a message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Narzedzia
{
    public static class Semafory
    {
        /// <summary>
        /// Kolekcja zmiennych
        /// </summary>
        static Dictionary<string, string> m_lista = new Dictionary<string, string>();
        /// <summary>
        /// Kolekcja zmiennych odczytywana z bazy danych
        /// </summary>
        static Dictionary<string, string> m_listaBazy = new Dictionary<string, string>();

        static DateTime m_dtOstatniZapis = DateTime.MinValue;

        /// <summary>
        /// Stan odczytu semaforów z bazy danych (ustawia go ten, kto je odczytuje: "0" - nie odczytane)
        /// </summary>
        public static string StanOdczytywaniaZBazy = "0";


        /// <summary>
        /// If the file does not exist, nothing is changed, and entries read from an earlier version
        /// of the file remain in the list.
        /// </summary>
        private static void OdczytSemaforow()
        {
            if (File.Exists(Path.Combine(Katalogi.Startup, "Semafory.ini")) == true)
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(Path.Combine(Katalogi.Startup, "Semafory.ini"));

                // The file is parsed again only when its last write time has changed since the
                // last parse.
                if (fileInfo.LastWriteTime != m_dtOstatniZapis)
                {
                    // The list is cleared before parsing, so entries removed from the file stop
                    // being returned.
                    m_lista.Clear();
                    string[] arrLinie = File.ReadAllLines(fileInfo.FullName);
                    for (int n = 0; n < arrLinie.Length; n++)
                    {
                        string sTemp = arrLinie[n].ToUpper().Trim();
                        if (sTemp.Length == 0)
                        {
                            continue;
                        }
                        // Lines starting with "--" or "//" are comments and are skipped.
                        if (sTemp.Length > 1 && (sTemp.Substring(0, 2) == "--" || sTemp.Substring(0, 2) == "//"))
                        {
                            continue;
                        }
                        else
                        {
                            string sWartoscZmiennej = string.Empty;
                            // A line without "=" is stored as a key (upper-cased and trimmed, dots
                            // kept) with an empty value.
                            if (arrLinie[n].Contains("=") == true)
                            {
                                // The key is the text before the first "=", e.g. " Druk.Kopie = 2"
                                // gives the key "DRUKKOPIE". A line that starts with "=" has an
                                // empty key and is skipped.
                                sTemp = (arrLinie[n].Substring(0, arrLinie[n].IndexOf('='))).ToUpper().Replace(".", String.Empty).Trim();

                                if (sTemp.Length == 0)
                                {
                                    continue;
                                }

                                // The value is everything after the first "=", trimmed but with
                                // its case kept, so further "=" signs stay part of the value.
                                sWartoscZmiennej = arrLinie[n].Substring(arrLinie[n].IndexOf('=') + 1).Trim();
                            }
                            if (m_lista.ContainsKey(sTemp) == false)
                            {
                                m_lista.Add(sTemp, sWartoscZmiennej);
                            }
                            else
                            {
                                MessageBox.Show(Napisy.Napis("Zdublowany wpis w semafory.ini") + ": " + sTemp);
                            }
                        }
                    }

                    // The write time is recorded only after a complete parse, so the next lookup
                    // skips parsing until the file changes.
                    m_dtOstatniZapis = fileInfo.LastWriteTime;
                }
            }
        }

        /// <summary>
        /// The name is normalised like file keys, so "druk.kopie" finds DRUKKOPIE. Returns an empty
        /// string when the key is unknown.
        /// </summary>
        public static string _WartoscSemafora(string p_strSemafor)
        {
            OdczytSemaforow();
            p_strSemafor = p_strSemafor.ToUpper().Replace(".", String.Empty).Trim();

            string strWartosc = string.Empty;
            if (m_lista.ContainsKey(p_strSemafor))
            {
                strWartosc = m_lista[p_strSemafor];
            }
            // Checked after the file list, so a value from the database replaces the one from the
            // file.
            if (m_listaBazy.ContainsKey(p_strSemafor))
            {
                strWartosc = m_listaBazy[p_strSemafor];
            }

            return strWartosc;
        }

        /// <summary>
        /// Procedura czyści dotychczas odczytane ustawienia semaforów po to, aby zacząć je odczytywać na nowo
        /// </summary>
        public static void WyczyscOdczytane()
        {
            m_lista.Clear();
            m_listaBazy.Clear();
            // Resetting the time forces the next lookup to read the file again even if it has not
            // changed.
            m_dtOstatniZapis = DateTime.MinValue;
        }

        /// <summary>
        /// The key is normalised the same way as file keys. A duplicate key keeps its first value
        /// and shows a message.
        /// </summary>
        public static void DodajSemaforZBazy(string p_strKlucz, string p_strWartosc)
        {
            p_strKlucz = p_strKlucz.ToUpper().Replace(".", String.Empty).Trim();

            if (m_listaBazy.ContainsKey(p_strKlucz) == false)
            {
                m_listaBazy.Add(p_strKlucz, p_strWartosc);
            }
            else
            {
                MessageBox.Show(Napisy.Napis("Zdublowany wpis w bazie konfiguracji") + ": " + p_strKlucz);
            }
        }
    }
}
