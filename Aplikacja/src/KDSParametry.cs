/*
 * Holds the KDS display settings as static fields with built-in defaults, loaded lazily from
 * KDSConf.xml in the startup folder and saved back there. Every getter first calls Odczytaj, which
 * reads the file at most once per process, while setters only change the field in memory. Zapisz
 * writes the same single-table key/value layout (table T, columns P and V) that Odczytaj parses,
 * so both must change together when a setting is added. Setters skip the load, so a value set
 * before the first get can be overwritten by the file, and Zapisz called before any get writes
 * defaults over the file.
 */
using System;
using Aplikacja;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using Narzedzia;

namespace Aplikacja
{
    public static class KDSParametry
    {

        #region OBSŁUGA

        /// <summary>
        /// Set once a load has been attempted, whether the file was missing, parsed or failed, so
        /// Odczytaj never retries within the process.
        /// </summary>
        private static bool m_bOdczytanoParametry = false;

        /// <summary>
        /// Fills the fields from the file's rows, matched by the P column text. Rows with unknown
        /// names are ignored, and settings with no row keep their initializer default.
        /// </summary>
        private static void Odczytaj()
        {
            if (!m_bOdczytanoParametry)
            {
                // A missing file gives no message: all defaults stay, and the flag below still
                // marks the load as done.
                if (System.IO.File.Exists(System.IO.Path.Combine(Katalogi.Startup, "KDSConf.xml")))
                {
                    // Records whether the file had its own KDSPokazujCzasKtoryUplynal row, so the
                    // semaphore fallback below only applies when it did not.
                    bool bIdentyfikatoryTak = false;

                    try
                    {
                        DataSet dsTemp = new DataSet();
                        dsTemp.ReadXml(System.IO.Path.Combine(Katalogi.Startup, "KDSConf.xml"));
                        // This throws if the file has no table T, and the catch reports it. Rows
                        // handled before a failing row keep their parsed values, and later
                        // settings keep their defaults.
                        foreach (DataRow oWiersz in dsTemp.Tables["T"].Rows)
                        {
                            switch (oWiersz["P"].ToString())
                            {
                                // Each Convert call throws on a value that does not parse, which
                                // ends the loop and jumps to the catch.
                                case "KDSCzasAlertu": m_iKDSCzasAlertu = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSTick": m_iKDSTick = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSUkryjDomyslneZestawu": m_bKDSUkryjDomyslneZestawu = Convert.ToBoolean(oWiersz["V"]); break;
                                case "KDSUkryjSzczegoloweInformacjeNaglowka": m_bKDSUkryjSzczegoloweInformacjeNaglowka = Convert.ToBoolean(oWiersz["V"]); break;
                                case "KDSDwustanowy": m_bKDSDwustanowy = Convert.ToBoolean(oWiersz["V"]); break;
                                case "KDSSortowanie": m_iKDSSortowanie = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSKolejnoscDSR": m_iKDSKolejnoscDSR = Convert.ToInt32(oWiersz["V"]); break;
                                // Both comma and dot become the current culture's decimal
                                // separator, so either form reads correctly. For example, under a
                                // comma culture "12.5" becomes "12,5" before Convert.ToDecimal,
                                // giving 12.5.
                                case "KDSMalyZnak": m_decKDSMalyZnak = Convert.ToDecimal(oWiersz["V"].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); break;
                                case "KDSSredniZnak": m_decKDSSredniZnak = Convert.ToDecimal(oWiersz["V"].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); break;
                                case "KDSDuzyZnak": m_decKDSDuzyZnak = Convert.ToDecimal(oWiersz["V"].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); break;
                                case "KDSZnakSzczegolow": m_decKDSZnakSzczegolow = Convert.ToDecimal(oWiersz["V"].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); break;
                                case "KDSZnakNaglowka": m_decKDSZnakNaglowka = Convert.ToDecimal(oWiersz["V"].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); break;
                                case "KDSZnakSubNaglowka": m_decKDSZnakSubNaglowka = Convert.ToDecimal(oWiersz["V"].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); break;
                                case "KDSRodzaj": m_iKDSRodzaj = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSSSGNr": m_iKDSSSGNr = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSPSZNazwa": m_strKDSPSZNazwa = Convert.ToString(oWiersz["V"]); break;
                                // Marks that the file decided this flag itself, which blocks the
                                // semaphore fallback.
                                case "KDSPokazujCzasKtoryUplynal": m_bKDSPokazujCzasKtoryUplynal = Convert.ToBoolean(oWiersz["V"]); bIdentyfikatoryTak = true; break;
                                case "KDSSredniCzasWydawkiMinuty": m_iKDSSredniCzasWydawkiMinuty = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSSredniCzasWydawkiRachunki": m_iKDSSredniCzasWydawkiRachunki = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSKolor2Minut": m_iKDSKolor2Minut = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSKolor3Minut": m_iKDSKolor3Minut = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSKolor1": m_iKDSKolor1 = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSKolor2": m_iKDSKolor2 = Convert.ToInt32(oWiersz["V"]); break;
                                case "KDSKolor3": m_iKDSKolor3 = Convert.ToInt32(oWiersz["V"]); break;
                            }
                        }

                        // Example: a file with no KDSPokazujCzasKtoryUplynal row and semaphore
                        // KDS.PokazInterwal equal to "1" turns the flag on. A row holding False in
                        // the file wins over the semaphore.
                        if (!bIdentyfikatoryTak && Semafory._WartoscSemafora("KDS.PokazInterwal") == "1")
                        {
                            m_bKDSPokazujCzasKtoryUplynal = true;
                        }


                    }
                    catch (Exception e)
                    {
                        // Only a warning is shown. The load still counts as done, and the program
                        // carries on with whatever values the fields hold.
                        MessageBox.Show(Napisy.Napis("Błąd odczytu konfiguracji") + "\r\n" + Napisy.Napis("Załadowano ustawienia domyślne") + "\r\n" + e.Message, Napisy.Napis("Konfiguracja"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                m_bOdczytanoParametry = true;
            }
        }

        /// <summary>
        /// Builds a fresh DataSet with one row per setting in the P/V layout Odczytaj reads, then
        /// overwrites KDSConf.xml. It reads the fields directly without calling Odczytaj.
        /// </summary>
        internal static void Zapisz()
        {

            DataSet dsTemp = new DataSet();
            dsTemp.Tables.Add("T");
            // Both columns are strings, so numbers, booleans and decimals are stored as text and
            // converted back by the switch in Odczytaj.
            dsTemp.Tables["T"].Columns.Add("P", System.Type.GetType("System.String"));
            dsTemp.Tables["T"].Columns.Add("V", System.Type.GetType("System.String"));
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSCzasAlertu", m_iKDSCzasAlertu });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSTick", m_iKDSTick });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSUkryjDomyslneZestawu", m_bKDSUkryjDomyslneZestawu });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSUkryjSzczegoloweInformacjeNaglowka", m_bKDSUkryjSzczegoloweInformacjeNaglowka });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSDwustanowy", m_bKDSDwustanowy });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSSortowanie", m_iKDSSortowanie });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSKolejnoscDSR", m_iKDSKolejnoscDSR });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSMalyZnak", m_decKDSMalyZnak });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSSredniZnak", m_decKDSSredniZnak });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSDuzyZnak", m_decKDSDuzyZnak });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSZnakSzczegolow", m_decKDSZnakSzczegolow });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSZnakNaglowka", m_decKDSZnakNaglowka });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSZnakSubNaglowka", m_decKDSZnakSubNaglowka });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSRodzaj", m_iKDSRodzaj });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSSSGNr", m_iKDSSSGNr });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSPSZNazwa", m_strKDSPSZNazwa });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSPokazujCzasKtoryUplynal", m_bKDSPokazujCzasKtoryUplynal });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSSredniCzasWydawkiMinuty", m_iKDSSredniCzasWydawkiMinuty });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSSredniCzasWydawkiRachunki", m_iKDSSredniCzasWydawkiRachunki });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSKolor2Minut", m_iKDSKolor2Minut });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSKolor3Minut", m_iKDSKolor3Minut });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSKolor1", m_iKDSKolor1 });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSKolor2", m_iKDSKolor2 });
            dsTemp.Tables["T"].Rows.Add(new object[] { "KDSKolor3", m_iKDSKolor3 });

            try
            {
                // Application settings are saved first; if that throws, the XML file is not
                // written and only the warning is shown.
                Aplikacja.Properties.Settings.Default.Save();
                dsTemp.WriteXml(System.IO.Path.Combine(Katalogi.Startup, "KDSConf.xml"));
            }
            catch (Exception e)
            {
                MessageBox.Show(Napisy.Napis("Błąd zapisu konfiguracji") + "\r\n" + e.Message, Napisy.Napis("Konfiguracja"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

        }

        #endregion

        #region PARAMETRY

        /// <summary>
        /// Defaults used when the file is missing, lacks a row, or fails before that row is
        /// reached.
        /// </summary>
        private static int m_iKDSCzasAlertu = 60;
        private static int m_iKDSTick = 10;
        private static bool m_bKDSUkryjDomyslneZestawu = false;
        private static bool m_bKDSUkryjSzczegoloweInformacjeNaglowka = false;
        private static bool m_bKDSDwustanowy = false;
        private static int m_iKDSSortowanie = 0;
        private static int m_iKDSKolejnoscDSR = 0;
        private static decimal m_decKDSMalyZnak = 12.0m;
        private static decimal m_decKDSSredniZnak = 16.0m;
        private static decimal m_decKDSDuzyZnak = 20.0m;
        private static decimal m_decKDSZnakSzczegolow = 8.0m;
        private static decimal m_decKDSZnakNaglowka = 12.0m;
        private static decimal m_decKDSZnakSubNaglowka = 12.0m;
        /// <summary>
        /// Stored as int so it can be written as text; _KDSRodzaj exposes it as EnumKDSRodzaje.
        /// </summary>
        private static int m_iKDSRodzaj = 1;
        private static int m_iKDSSSGNr = 0;
        private static string m_strKDSPSZNazwa = string.Empty;
        private static bool m_bKDSPokazujCzasKtoryUplynal = false;
        private static int m_iKDSSredniCzasWydawkiMinuty = 60;
        private static int m_iKDSSredniCzasWydawkiRachunki = 10;
        private static int m_iKDSKolor2Minut = 15;
        private static int m_iKDSKolor3Minut = 30;
        /// <summary>
        /// Colours are kept as ARGB integers so they round-trip through the text column;
        /// Color.FromArgb can turn them back into colours.
        /// </summary>
        private static int m_iKDSKolor1 = Color.Green.ToArgb();
        private static int m_iKDSKolor2 = Color.Orange.ToArgb();
        private static int m_iKDSKolor3 = Color.Red.ToArgb();

        #endregion


        /// <summary>
        /// Every property below follows this pattern. The first get of any property triggers the
        /// one-time load, which fills all fields at once.
        /// </summary>
        public static int _KDSCzasAlertu { get { Odczytaj(); return m_iKDSCzasAlertu; } set { m_iKDSCzasAlertu = value; } }
        public static int _KDSTick { get { Odczytaj(); return m_iKDSTick; } set { m_iKDSTick = value; } }
        public static bool _KDSUkryjDomyslneZestawu { get { Odczytaj(); return m_bKDSUkryjDomyslneZestawu; } set { m_bKDSUkryjDomyslneZestawu = value; } }
        public static bool _KDSUkryjSzczegoloweInformacjeNaglowka { get { Odczytaj(); return m_bKDSUkryjSzczegoloweInformacjeNaglowka; } set { m_bKDSUkryjSzczegoloweInformacjeNaglowka = value; } }
        public static bool _KDSDwustanowy { get { Odczytaj(); return m_bKDSDwustanowy; } set { m_bKDSDwustanowy = value; } }
        public static int _KDSSortowanie { get { Odczytaj(); return m_iKDSSortowanie; } set { m_iKDSSortowanie = value; } }
        public static int _KDSKolejnoscDSR { get { Odczytaj(); return m_iKDSKolejnoscDSR; } set { m_iKDSKolejnoscDSR = value; } }
        public static decimal _KDSMalyZnak { get { Odczytaj(); return m_decKDSMalyZnak; } set { m_decKDSMalyZnak = value; } }
        public static decimal _KDSSredniZnak { get { Odczytaj(); return m_decKDSSredniZnak; } set { m_decKDSSredniZnak = value; } }
        public static decimal _KDSDuzyZnak { get { Odczytaj(); return m_decKDSDuzyZnak; } set { m_decKDSDuzyZnak = value; } }
        public static decimal _KDSZnakSzczegolow { get { Odczytaj(); return m_decKDSZnakSzczegolow; } set { m_decKDSZnakSzczegolow = value; } }
        public static decimal _KDSZnakNaglowka { get { Odczytaj(); return m_decKDSZnakNaglowka; } set { m_decKDSZnakNaglowka = value; } }
        public static decimal _KDSZnakSubNaglowka { get { Odczytaj(); return m_decKDSZnakSubNaglowka; } set { m_decKDSZnakSubNaglowka = value; } }
        /// <summary>
        /// Cast without a range check, so any integer from the file comes back as an EnumKDSRodzaje
        /// value even if no member has that number.
        /// </summary>
        public static EnumKDSRodzaje _KDSRodzaj { get { Odczytaj(); return (EnumKDSRodzaje)m_iKDSRodzaj; } set { m_iKDSRodzaj = (int)value; } }
        public static int _KDSSSGNr { get { Odczytaj(); return m_iKDSSSGNr; } set { m_iKDSSSGNr = value; } }
        public static string _KDSPSZNazwa { get { Odczytaj(); return m_strKDSPSZNazwa; } set { m_strKDSPSZNazwa = value; } }
        public static bool _KDSPokazujCzasKtoryUplynal { get { Odczytaj(); return m_bKDSPokazujCzasKtoryUplynal; } set { m_bKDSPokazujCzasKtoryUplynal = value; } }
        public static int _KDSSredniCzasWydawkiMinuty { get { Odczytaj(); return m_iKDSSredniCzasWydawkiMinuty; } set { m_iKDSSredniCzasWydawkiMinuty = value; } }
        public static int _KDSSredniCzasWydawkiRachunki { get { Odczytaj(); return m_iKDSSredniCzasWydawkiRachunki; } set { m_iKDSSredniCzasWydawkiRachunki = value; } }
        public static int _KDSKolor2Minut { get { Odczytaj(); return m_iKDSKolor2Minut; } set { m_iKDSKolor2Minut = value; } }
        public static int _KDSKolor3Minut { get { Odczytaj(); return m_iKDSKolor3Minut; } set { m_iKDSKolor3Minut = value; } }
        public static int _KDSKolor1 { get { Odczytaj(); return m_iKDSKolor1; } set { m_iKDSKolor1 = value; } }
        public static int _KDSKolor2 { get { Odczytaj(); return m_iKDSKolor2; } set { m_iKDSKolor2 = value; } }
        public static int _KDSKolor3 { get { Odczytaj(); return m_iKDSKolor3; } set { m_iKDSKolor3 = value; } }
    }
}
