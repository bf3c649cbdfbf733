/*
 * Answers whether a named flag is listed in the SynSem.ini file under TorroVex.DaneAplikacji, and
 * what value it carries. Each query goes through CzySemafor, which rereads the file into the
 * shared static dictionary only when its last write time differs from the cached one.
 * _WartoscSemafora then reads the value from that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace TorroVex
{
    public static class Semafory
    {
        /// <summary>
        /// Keys are upper-cased and trimmed. Values keep their original case.
        /// </summary>
        private static Dictionary<string, string> m_lista = new Dictionary<string, string>();
        /// <summary>
        /// Starting at MinValue makes the first call that finds the file load it.
        /// </summary>
        private static DateTime m_dtOstatniZapis = DateTime.MinValue;
        private static string m_strStartupPath = string.Empty;

        private static string StartupPath
        {
            get
            {
                if (m_strStartupPath == string.Empty)
                {
                    m_strStartupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return m_strStartupPath;
            }
        }

        private static bool CzySemafor(string p_strNazwa)
        {
            // If the file is missing, the last loaded entries stay in use.
            if (File.Exists(Path.Combine(TorroVex.DaneAplikacji, "SynSem.ini")))
            {
                FileInfo fi = new FileInfo(Path.Combine(TorroVex.DaneAplikacji, "SynSem.ini"));
                // Any change to the timestamp triggers a reload, even one to an older time.
                if (fi.LastWriteTime != m_dtOstatniZapis)
                {
                    m_dtOstatniZapis = fi.LastWriteTime;

                    m_lista.Clear();
                    string[] tab = File.ReadAllLines(fi.FullName);

                    for (int i = 0; i < tab.Length; i++)
                    {
                        string t_strSemafor = tab[i].ToUpper().Trim();
                        if (t_strSemafor.Length == 0)
                        {
                            continue;
                        }

                        string t_strParametr = string.Empty;

                        // For example, "debug = On" gives key "DEBUG" and value "On". A line
                        // without '=' is stored with an empty value. With "a=b=c", only "b" is
                        // kept.
                        if (tab[i].Contains("="))
                        {
                            string[] semafory = tab[i].Split(new char[] { '=' });
                            t_strSemafor = semafory[0].ToUpper().Trim();
                            if (t_strSemafor.Length == 0)
                            {
                                continue;
                            }
                            t_strParametr = semafory[1].Trim();
                        }

                        // When a name appears twice, the first line wins.
                        if (!m_lista.ContainsKey(t_strSemafor))
                        {
                            m_lista.Add(t_strSemafor, t_strParametr);
                        }
                    }
                }
            }
            // A null name throws here.
            return (m_lista.ContainsKey(p_strNazwa.ToUpper().Trim()));
        }

        /// <summary>
        /// Sprawdza czy podana nazwa semafora jest zarejestrowana.
        /// </summary>
        /// <param name="p_strSemafor">Nazwa semafora.</param>
        /// <returns>Wartość semafora. Jeżeli nie jest zarejestrowany to wartosc pusta (string.Empty).</returns>
        public static string _WartoscSemafora(string p_strSemafor)
        {
            string t_strSemafor = p_strSemafor.ToUpper().Trim();
            if (CzySemafor(t_strSemafor))
            {
                string t_strParametr = string.Empty;
                if (m_lista.ContainsKey(t_strSemafor))
                {
                    t_strParametr = m_lista[t_strSemafor];
                }
                // A flag with an empty value returns the same result as an unlisted flag.
                return t_strParametr;
            }
            return string.Empty;
        }
    }
}
