/*
 * Holds application-wide values as static members: product, producer and dealer texts, a registry
 * path, file names, ASCII control characters, the culture's decimal separator and screen scale
 * ratios against a 1024x768 base. Two kinds of value are computed lazily and cached. One is the
 * program version, read from the product version of Aplikacja.dll in the startup folder. The other
 * is the pair of notification headers, read from semaphores with a fallback text. Field
 * initialisers run once, when the class is first used, and a small EventArgs subclass carrying an
 * event kind sits alongside.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// The class is static, so it needs no instance, and any caller can reassign its public fields
    /// because none of them is readonly.
    /// </summary>
    public static class DaneStale
    {
        public static string NazwaProgramu = "ZALTAREN System";
        public static string NazwaProgramuPOS = "ZALTAREN POS";
        public static string NazwaProgramuAngielska = "ZALTAREN System";
        public static string OpisProducenta = "Producent: ZALTAREN sp. z o.o., 00-000 Miasto, ul. Przykładowa 1, tel. 00 000 00 00";
        public static string OpisProducentaAngielski1 = "Producer: ZALTAREN sp. z o.o. ";
        public static string OpisProducentaAngielski2 = "00-000 Miasto, ul. Przykladowa 1, tel. 00 000 00 00";
        public static string OpisDealeraJordania1 = "Sample Dealer Jordan Amman,";
        public static string OpisDealeraJordania2 = "Sample Street, Villa NO.1 ";
        public static string OpisDealeraJordania3 = "Tel +000000000000; Fax +00000000000";
        public static string OpisDealeraArabia1 = "Sample Dealer Saudi Arabia Riyadh, ";
        public static string OpisDealeraArabia2 = "Sample Street, building 1, office 100 ";
        public static string OpisDealeraArabia3 = "Tel  +000000000000; Fax +00000000000";
        public static string StronaWWWArabska = "www.dealer.example";

        public static string WersjaProgramuDoPrezentacji
        {
            get {
                string[] t = WersjaProgramu.Split('.');

                string str = t[0] + "{Comp.id ";

                for (int i = 1; i < t.Length; i++)
                {
                    str += (i==1?"":".") + t[i];
                }
                str += "}";

                return str;
            }
        }

        /// <summary>
        /// An empty string means the version has not been read yet. Once the field is filled, it is
        /// returned without opening the file again.
        /// </summary>
        private static string m_strWersja = string.Empty;
        public static string WersjaProgramu
        {
            get {
                if (m_strWersja.Length == 0)
                {
                    try
                    {
                        string wersja = string.Empty;
                        string[] tablica = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(Katalogi.Startup, "Aplikacja.dll")).ProductVersion.Split('.');
                        wersja = string.Empty;
                        for (int i = 0; i < tablica.Length; i++)
                        {
                            wersja += (i == 0 ? "" : ".") + Convert.ToString(Convert.ToInt32(tablica[i])).Trim();
                        }
                        m_strWersja = wersja;
                    }
                    catch
                    {
                        // The fallback is returned without being stored, so the next read tries
                        // the file again.
                        return "0.0.0.0";
                    }
                }
                return m_strWersja; 
            }
        }

        public static string Rejestr = @"Software\ZALTAREN\";
        public static DateTime DataUpgrade = DateTime.Parse("2013.07.01");

        public static byte RodzajAplikacji = 0;
        public static byte RodzajAplikacjiPoPrzelaczeniu = 0;

        public static string NazwaSerwisuZdalnego = "SQLRemoting.rem";

        /// <summary>
        /// Unlike the bare file name below, this value is a full path, fixed at class
        /// initialisation from Katalogi.Startup.
        /// </summary>
        public static string NazwaPlikuSemaforaSchowanieRaportowStandard = System.IO.Path.Combine(Katalogi.Startup, "HideStandard.sem");
        public static string NazwaPlikuLoguPelnegoDrukarkiFiskalnej = "PelnyLogFiskalny.txt";

        private static string m_strNaglowekPowiadamieniaOperatorow = string.Empty;
        /// <summary>
        /// Loaded on first read from the NaglowekPowiadamieniaOperatorow semaphore, falling back to
        /// the Napisy.Napis text for "DO ODEBRANIA". A non-empty result is cached, while an empty
        /// one is looked up again on the next read.
        /// </summary>
        public static string _NaglowekPowiadamieniaOperatorow { get {
            if (m_strNaglowekPowiadamieniaOperatorow.Length == 0)
            {
                m_strNaglowekPowiadamieniaOperatorow = Semafory._WartoscSemafora("NaglowekPowiadamieniaOperatorow");
                if (m_strNaglowekPowiadamieniaOperatorow.Length == 0)
                {
                    m_strNaglowekPowiadamieniaOperatorow = Napisy.Napis("DO ODEBRANIA");
                }
            }
            return m_strNaglowekPowiadamieniaOperatorow; } }

        private static string m_strNaglowekPowiadamieniaKlientow = string.Empty;
        /// <summary>
        /// Uses the same lazy lookup and fallback as the operator header, but reads the
        /// NaglowekPowiadamieniaKlientow semaphore and keeps its own cache.
        /// </summary>
        public static string _NaglowekPowiadamieniaKlientow { get {             
            if (m_strNaglowekPowiadamieniaKlientow.Length == 0)
            {
                m_strNaglowekPowiadamieniaKlientow = Semafory._WartoscSemafora("NaglowekPowiadamieniaKlientow");
                if (m_strNaglowekPowiadamieniaKlientow.Length == 0)
                {
                    m_strNaglowekPowiadamieniaKlientow = Napisy.Napis("DO ODEBRANIA");
                }
            }
            return m_strNaglowekPowiadamieniaKlientow; }
        }

        //zestawy znaków
        public static char Separator = '|';
        public static char ENTER = '\r';

        public static char ESC = '\x1B';
        public static char NUL = '\x00';
        public static char SOH = '\x01';
        public static char STX = '\x02';
        public static char ETX = '\x03';
        public static char EOT = '\x04';
        public static char ENQ = '\x05';
        public static char ACK = '\x06';
        public static char BEL = '\x07';
        public static char BS = '\x08';
        public static char TAB = '\x09';
        public static char LF = '\x0A';
        public static char VT = '\x0B';
        public static char FF = '\x0C';
        public static char SO = '\x0E';
        public static char SI = '\x0F';
        public static char DLE = '\x10';
        public static char DC1 = '\x11';
        public static char DC2 = '\x12';
        public static char DC3 = '\x13';
        public static char DC4 = '\x14';
        public static char NAK = '\x15';
        public static char SYN = '\x16';
        public static char ETB = '\x17';
        public static char CAN = '\x18';
        public static char EM = '\x19';
        public static char SUB = '\x1A';
        public static char FS = '\x1C';
        public static char GS = '\x1D';
        public static char RS = '\x1E';
        public static char US = '\x1F';
        public static char FE = '\xFE';

        /// <summary>
        /// Read once at class initialisation, so a culture change made later in the process does
        /// not show up here.
        /// </summary>
        public static string KROPKA = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        //proporcje ekranu
        public static float WspolczynnikWysokosci = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height / (float)768;
        /// <summary>
        /// Both ratios compare the primary monitor with a 1024x768 base and are captured once at
        /// class initialisation. For example, a 1920x1080 screen gives 1.875 for the width and
        /// 1.40625 for the height.
        /// </summary>
        public static float WspolczynnikSzerokosci = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width / (float)1024;
    }

    /// <summary>
    /// Carries one EnumRodzajZdarzenia value in a public field for event handlers.
    /// </summary>
    public class EventArgsSemafor : System.EventArgs
    {
        public EnumRodzajZdarzenia Zdarzenie;
    }

}
