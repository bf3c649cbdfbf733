/*
 * Keeps a single shared ISAKabstract object for the process, created on the first successful Get
 * call and reused afterwards. Each Get call writes the given operator id into that object.
 * _CzySprawdzacKarty reports whether the connection settings are filled in.
 */
using System;
using System.Windows.Forms;
using Narzedzia;
using System.IO;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace RalvoLia.S4HISAK
{
    public class ISAK
    {
        /// <summary>
        /// ID systemu
        /// </summary>
        static private int m_iSYSID;

        protected static ISAKabstract m_ISAK = null;

        /// <summary>
        /// ID systemu
        /// </summary>
        public static int _SYSID
        {
            get { return m_iSYSID; }
            set { m_iSYSID = value; }
        }

        /// <summary>
        /// Odczyty z ISSF są aktyw           ne, gdy ustawione sa parametry             instancja, adres serwa, numer stanowisk, login i hasło
        /// </summary>
        public static bool _CzySprawdzacKarty
        {
            get
            {
                // True only when the instance, server address, login and password are non-empty
                // and the station id is above zero.
                if ((Parametry.ISAKInstancja.Length > 0) &&
                    (Parametry.ISAKADRESSerwera.Length > 0) &&
                    (Parametry.ISAKIDStanowiska > 0) &&
                    (Parametry.ISAKLogin.Length > 0) &&
                    (Parametry.ISAKHaslo.Length > 0)
                   )
                {
                    return true;
                }
                return false;
            }
        }

        public static ISAKabstract Get(int p_iZalogowanyOPR)
        {
            // The field stays null when the instance name does not match, so later calls repeat
            // the checks and the log deletion.
            if (m_ISAK == null)
            {
                // "Glowny", or a name without "ISAK2.0", creates nothing, so Get returns null.
                if (Parametry.ISAKInstancja != "Glowny")
                {
                    if (Parametry.ISAKInstancja.Contains("ISAK2.0"))
                    {
                        m_ISAK = new ISAKnew();
                    }
                }

                // usuwa logę wygenerowaną przez obecną wersję
                if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ISAKNewLog.txt"))
                {
                    // A failed delete is ignored so it cannot stop Get.
                    try
                    {
                        System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ISAKNewLog.txt");
                    }
                    catch { };
                }
            }

            // Every call overwrites the operator id, so the latest caller's id applies to all
            // holders of the shared object.
            if (m_ISAK != null)
                m_ISAK.m_iZalogowanyOPR = p_iZalogowanyOPR;
            return m_ISAK;
        }
    }
}
