/*
 * Converts a customer licence between its signed text form and typed properties. OdczytajString
 * (and Odczytaj, which reads a file) parses into a fresh instance, checks the required fields and
 * verifies the producer's RSA signature over the data lines. Only after all of that does it copy
 * the result into this object through Przepisz; on any failure the current data stays and
 * OpisBledu gives the reason. ZapiszString rebuilds the data lines from the properties and appends
 * the stored signature unchanged. PodajKlucz is a separate static hash used for the database row
 * key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Licencja
{
    /// <summary>
    /// Licencja klienta: dane klienta, daty ważności i licencjonowane funkcje.
    /// Postać tekstowa (plik *.lic, LIC_Tresc): wiersze "Nazwa=Wartość", funkcje jako "Funkcja=numer;status;ilość",
    /// na końcu "Podpis=" - podpis producenta (RSA, SHA-256, base64) wierszy przed nim.
    /// Licencja bez poprawnego podpisu nie jest przyjmowana.
    /// </summary>
    public class PelnaLicencja : ICloneable
    {
        /// <summary>
        /// Klucz publiczny producenta (RSA w postaci XML), którym sprawdza się podpis licencji.
        /// Drzewo projektu go nie zawiera, więc żadna licencja nie przechodzi tu sprawdzenia podpisu.
        /// </summary>
        private const string KluczPublicznyProducenta = "";

        /// <summary>
        /// Writing, parsing and PodajKlucz all use this pattern, so a different pattern makes
        /// earlier licence texts fail ParseExact and changes every computed key; time of day is
        /// never written.
        /// </summary>
        private const string FormatDaty = "yyyy-MM-dd";

        /// <summary>
        /// Dodaj keeps at most one line per Funkcje value, and Dane writes the lines in this list's
        /// order.
        /// </summary>
        private readonly List<Linia> m_lstLinie = new List<Linia>();
        /// <summary>
        /// Display copy that only OdswiezOpis rebuilds; the same table instances are handed out for
        /// the object's whole life.
        /// </summary>
        private readonly DSOpisLicencji m_dsOpis = new DSOpisLicencji();

        #region Właściwości
        public int Numer { get; set; }
        public string Nazwa { get; set; } = string.Empty;
        public string Ulica { get; set; } = string.Empty;
        public string Kod { get; set; } = string.Empty;
        public string Miasto { get; set; } = string.Empty;
        public string NIP { get; set; } = string.Empty;
        public string REGON { get; set; } = string.Empty;
        public string KRS { get; set; } = string.Empty;
        public string Osoba { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
        public string Opis { get; set; } = string.Empty;
        public DateTime WydanaDnia { get; set; }
        public DateTime WaznaDo { get; set; }
        public DateTime WaznoscUpgrade { get; set; }

        /// <summary>
        /// 0 komercyjna, 1 Lite, 2 demonstracyjna, 3 szkoleniowa, 4 partnerska.
        /// </summary>
        public int RodzajLicencji { get; set; }
        public bool CzyObslugiwanaPrzezInternet { get; set; }
        /// <summary>
        /// Taken from the last accepted text and never computed here; ZapiszString writes it back
        /// exactly as read.
        /// </summary>
        public string Podpis { get; private set; } = string.Empty;

        /// <summary>
        /// Powód, dla którego ostatni odczyt licencji się nie udał.
        /// </summary>
        public string OpisBledu { get; private set; } = string.Empty;

        public string OpisRodzajuLicencji
        {
            get
            {
                switch (RodzajLicencji)
                {
                    case 1: return "Lite";
                    case 2: return "Demonstracyjna";
                    case 3: return "Szkoleniowa";
                    case 4: return "Partnerska";
                    // Any value other than 1 to 4, including 0 and negatives, shows as Komercyjna.
                    default: return "Komercyjna";
                }
            }
        }
        #endregion

        #region Funkcje
        /// <summary>
        /// Linia licencji dla funkcji; funkcja spoza licencji ma status i ilość 0.
        /// </summary>
        public Linia StanFunkcjonalnosci(Funkcje p_enFunkcja)
        {
            Linia linia = m_lstLinie.Find(l => l.Funkcja == p_enFunkcja);
            if (linia == null)
            {
                // The fallback line is returned but not added to m_lstLinie, so asking about a
                // missing function leaves the licence unchanged.
                linia = new Linia();
                linia.Funkcja = p_enFunkcja;
            }
            return linia;
        }

        public void Dodaj(Funkcje p_enFunkcja, int p_iStatus, int p_iIlosc)
        {
            // Removing before adding keeps one line per function, and the replacing line goes to
            // the end of the list. Example: Dodaj(f, 1, 5) then Dodaj(f, 2, 0) leaves a single
            // line for f with status 2 and quantity 0.
            m_lstLinie.RemoveAll(l => l.Funkcja == p_enFunkcja);
            Linia linia = new Linia();
            linia.Funkcja = p_enFunkcja;
            linia.Status = p_iStatus;
            linia.Ilosc = p_iIlosc;
            m_lstLinie.Add(linia);
        }

        /// <summary>
        /// Wszystkie funkcje bez ograniczeń (status i ilość - niektóre limity są w statusie), bez terminu - na czas
        /// pracy bez licencji, który liczy wołający.
        /// </summary>
        public void UstawFull()
        {
            // Numer, the customer fields and the description tables are left as they were; only
            // the feature list and the two dates change.
            foreach (Funkcje funkcja in Enum.GetValues(typeof(Funkcje)))
            {
                if (funkcja != Funkcje.Brak)
                    Dodaj(funkcja, 9999, 9999);
            }
            // The last day DateTime can hold, at midnight, so the value still formats with
            // FormatDaty and parses back.
            WaznaDo = DateTime.MaxValue.Date;
            WaznoscUpgrade = DateTime.MaxValue.Date;
        }
        #endregion

        #region Odczyt i zapis
        /// <summary>
        /// Odczyt licencji z pliku *.lic.
        /// </summary>
        public bool Odczytaj(string p_strPlik)
        {
            string strTresc;
            try
            {
                strTresc = File.ReadAllText(p_strPlik, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                // Only the exception message is kept, and this object's data is not touched.
                OpisBledu = ex.Message;
                return false;
            }
            return OdczytajString(strTresc);
        }

        /// <summary>
        /// Odczyt licencji z postaci tekstowej. Licencję przyjmuje tylko wtedy, gdy jest kompletna i ma poprawny podpis
        /// producenta; wtedy zastępuje dotychczasowe dane.
        /// </summary>
        public bool OdczytajString(string p_strTresc)
        {
            OpisBledu = string.Empty;
            // Null, empty and whitespace-only text are all reported the same way.
            if (string.IsNullOrEmpty(p_strTresc) || p_strTresc.Trim().Length == 0)
            {
                OpisBledu = "Brak licencji";
                return false;
            }

            // Turning CRLF into LF lets the split and the signature search work with either line
            // ending. The trim also removes a leading byte order mark and blank lines at both
            // ends.
            string strTresc = p_strTresc.Replace("\r\n", "\n").Trim('\n', ' ', '\uFEFF');
            // The last match wins, and the search needs a newline before it, so Podpis can never
            // be the first line; an earlier Podpis= line stays in the data part, where the switch
            // ignores it.
            int iPodpis = strTresc.LastIndexOf("\nPodpis=", StringComparison.Ordinal);
            if (iPodpis < 0)
            {
                OpisBledu = "Brak podpisu licencji";
                return false;
            }
            // The data part is verified as it was read, not rebuilt from the parsed fields.
            string strDane = strTresc.Substring(0, iPodpis);
            string strPodpis = strTresc.Substring(iPodpis + "\nPodpis=".Length).Trim();

            // Parsing into a separate object means a rejected text never leaves this one
            // half-updated.
            PelnaLicencja nowa = new PelnaLicencja();
            bool bNumer = false, bWaznaDo = false;
            foreach (string strWiersz in strDane.Split('\n'))
            {
                // Only the first '=' splits the line, so values may contain '='. Lines without '='
                // or starting with it are skipped.
                int iRowne = strWiersz.IndexOf('=');
                if (iRowne <= 0)
                    continue;
                string strNazwa = strWiersz.Substring(0, iRowne).Trim();
                string strWartosc = strWiersz.Substring(iRowne + 1).Trim();
                try
                {
                    // Names are case-sensitive, unknown names are ignored, and a repeated name
                    // keeps its last value.
                    switch (strNazwa)
                    {
                        case "Numer": nowa.Numer = int.Parse(strWartosc, CultureInfo.InvariantCulture); bNumer = true; break;
                        case "Nazwa": nowa.Nazwa = strWartosc; break;
                        case "Ulica": nowa.Ulica = strWartosc; break;
                        case "Kod": nowa.Kod = strWartosc; break;
                        case "Miasto": nowa.Miasto = strWartosc; break;
                        case "NIP": nowa.NIP = strWartosc; break;
                        case "REGON": nowa.REGON = strWartosc; break;
                        case "KRS": nowa.KRS = strWartosc; break;
                        case "Osoba": nowa.Osoba = strWartosc; break;
                        case "Email": nowa.Email = strWartosc; break;
                        case "Telefon": nowa.Telefon = strWartosc; break;
                        case "Opis": nowa.Opis = strWartosc; break;
                        case "WydanaDnia": nowa.WydanaDnia = Data(strWartosc); break;
                        case "WaznaDo": nowa.WaznaDo = Data(strWartosc); bWaznaDo = true; break;
                        case "WaznoscUpgrade": nowa.WaznoscUpgrade = Data(strWartosc); break;
                        case "RodzajLicencji": nowa.RodzajLicencji = int.Parse(strWartosc, CultureInfo.InvariantCulture); break;
                        // Only the exact text 1 means true; anything else is false.
                        case "CzyObslugiwanaPrzezInternet": nowa.CzyObslugiwanaPrzezInternet = strWartosc == "1"; break;
                        case "Funkcja":
                            // Three parts are needed and any further parts are ignored. Example:
                            // "Funkcja=12;1;5" calls Dodaj((Funkcje)12, 1, 5), and the cast
                            // accepts 12 even if no member has that value. A missing part or a
                            // non-number throws and is caught below.
                            string[] czesci = strWartosc.Split(';');
                            nowa.Dodaj((Funkcje)int.Parse(czesci[0], CultureInfo.InvariantCulture),
                                       int.Parse(czesci[1], CultureInfo.InvariantCulture),
                                       int.Parse(czesci[2], CultureInfo.InvariantCulture));
                            break;
                    }
                }
                catch (Exception)
                {
                    // One bad line ends the whole read, and nothing is copied into this object.
                    OpisBledu = "Nieprawidłowy wiersz licencji: " + strWiersz;
                    return false;
                }
            }
            // Numer and WaznaDo must be present and Numer must be positive, so "Numer=0" parses
            // but is rejected here. An absent optional field keeps its default, for example
            // WydanaDnia stays DateTime.MinValue.
            if (!bNumer || !bWaznaDo || nowa.Numer <= 0)
            {
                OpisBledu = "Niekompletna licencja";
                return false;
            }
            // The signature is checked only after a clean parse, so a malformed text reports its
            // bad line rather than the signature.
            if (!CzyPodpisPoprawny(strDane, strPodpis))
            {
                OpisBledu = "Nieprawidłowy podpis licencji";
                return false;
            }

            // Podpis has a private setter, so it is set on the parsed copy and reaches this object
            // through Przepisz, which also refreshes the tables.
            nowa.Podpis = strPodpis;
            Przepisz(nowa, this);
            return true;
        }

        /// <summary>
        /// Postać tekstowa licencji, ta sama, którą odczytuje OdczytajString.
        /// </summary>
        public string ZapiszString()
        {
            // Lines are joined with CRLF, the form the signature check rebuilds. The stored
            // signature matches this output only if the accepted text had exactly the field order,
            // spacing and lines that Dane produces.
            return Dane() + "\r\nPodpis=" + Podpis;
        }

        private string Dane()
        {
            StringBuilder sb = new StringBuilder();
            // Values are appended raw, so a value containing a line break would be read back as
            // separate lines.
            sb.Append("Numer=").Append(Numer.ToString(CultureInfo.InvariantCulture));
            sb.Append("\r\nNazwa=").Append(Nazwa);
            sb.Append("\r\nUlica=").Append(Ulica);
            sb.Append("\r\nKod=").Append(Kod);
            sb.Append("\r\nMiasto=").Append(Miasto);
            sb.Append("\r\nNIP=").Append(NIP);
            sb.Append("\r\nREGON=").Append(REGON);
            sb.Append("\r\nKRS=").Append(KRS);
            sb.Append("\r\nOsoba=").Append(Osoba);
            sb.Append("\r\nEmail=").Append(Email);
            sb.Append("\r\nTelefon=").Append(Telefon);
            sb.Append("\r\nOpis=").Append(Opis);
            sb.Append("\r\nWydanaDnia=").Append(WydanaDnia.ToString(FormatDaty, CultureInfo.InvariantCulture));
            sb.Append("\r\nWaznaDo=").Append(WaznaDo.ToString(FormatDaty, CultureInfo.InvariantCulture));
            sb.Append("\r\nWaznoscUpgrade=").Append(WaznoscUpgrade.ToString(FormatDaty, CultureInfo.InvariantCulture));
            sb.Append("\r\nRodzajLicencji=").Append(RodzajLicencji.ToString(CultureInfo.InvariantCulture));
            sb.Append("\r\nCzyObslugiwanaPrzezInternet=").Append(CzyObslugiwanaPrzezInternet ? "1" : "0");
            foreach (Linia linia in m_lstLinie)
            {
                sb.Append("\r\nFunkcja=").Append(((int)linia.Funkcja).ToString(CultureInfo.InvariantCulture))
                  .Append(';').Append(linia.Status.ToString(CultureInfo.InvariantCulture))
                  .Append(';').Append(linia.Ilosc.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        private static DateTime Data(string p_strData)
        {
            // Any form other than yyyy-MM-dd throws FormatException, which OdczytajString reports
            // as a bad line.
            return DateTime.ParseExact(p_strData, FormatDaty, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Podpis producenta wierszy danych (zakończenia wierszy bez znaczenia).
        /// </summary>
        private static bool CzyPodpisPoprawny(string p_strDane, string p_strPodpis)
        {
            // An empty key or an empty signature returns false before any RSA work.
            if (KluczPublicznyProducenta.Length == 0 || p_strPodpis.Length == 0)
                return false;
            try
            {
                byte[] podpis = Convert.FromBase64String(p_strPodpis);
                // Converting every LF back to CRLF verifies the same bytes whether the text was
                // stored with LF or CRLF. Example: "Numer=5\nNazwa=X" is verified as
                // "Numer=5\r\nNazwa=X".
                byte[] dane = Encoding.UTF8.GetBytes(p_strDane.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(KluczPublicznyProducenta);
                    return rsa.VerifyData(dane, CryptoConfig.MapNameToOID("SHA256"), podpis);
                }
            }
            catch (Exception)
            {
                // Invalid base64, a malformed key or any other exception counts as a bad
                // signature.
                return false;
            }
        }

        /// <summary>
        /// Used by OdczytajString and Clone; OpisBledu is not copied.
        /// </summary>
        private static void Przepisz(PelnaLicencja p_zrodlo, PelnaLicencja p_cel)
        {
            p_cel.Numer = p_zrodlo.Numer;
            p_cel.Nazwa = p_zrodlo.Nazwa;
            p_cel.Ulica = p_zrodlo.Ulica;
            p_cel.Kod = p_zrodlo.Kod;
            p_cel.Miasto = p_zrodlo.Miasto;
            p_cel.NIP = p_zrodlo.NIP;
            p_cel.REGON = p_zrodlo.REGON;
            p_cel.KRS = p_zrodlo.KRS;
            p_cel.Osoba = p_zrodlo.Osoba;
            p_cel.Email = p_zrodlo.Email;
            p_cel.Telefon = p_zrodlo.Telefon;
            p_cel.Opis = p_zrodlo.Opis;
            p_cel.WydanaDnia = p_zrodlo.WydanaDnia;
            p_cel.WaznaDo = p_zrodlo.WaznaDo;
            p_cel.WaznoscUpgrade = p_zrodlo.WaznoscUpgrade;
            p_cel.RodzajLicencji = p_zrodlo.RodzajLicencji;
            p_cel.CzyObslugiwanaPrzezInternet = p_zrodlo.CzyObslugiwanaPrzezInternet;
            p_cel.Podpis = p_zrodlo.Podpis;
            // Clearing first makes the target list an exact copy rather than a merge, and Dodaj
            // builds new lines, so the two licences share none.
            p_cel.m_lstLinie.Clear();
            foreach (Linia linia in p_zrodlo.m_lstLinie)
                p_cel.Dodaj(linia.Funkcja, linia.Status, linia.Ilosc);
            p_cel.OdswiezOpis();
        }
        #endregion

        #region Opis do wyświetlenia
        /// <summary>
        /// Dane klienta (jeden wiersz po odczycie licencji); tabela jest ta sama przez cały czas życia obiektu.
        /// </summary>
        public DSOpisLicencji.DaneKlientaDataTable DaneKlienta()
        {
            return m_dsOpis.DaneKlienta;
        }

        /// <summary>
        /// Licencjonowane funkcje; tabela jest ta sama przez cały czas życia obiektu.
        /// </summary>
        public DSOpisLicencji.FunkcjonalnoscDataTable ListaFunkcji()
        {
            return m_dsOpis.Funkcjonalnosc;
        }

        private void OdswiezOpis()
        {
            m_dsOpis.DaneKlienta.Clear();
            m_dsOpis.DaneKlienta.AddDaneKlientaRow(Numer, Nazwa, Ulica, Kod, Miasto, NIP, REGON, KRS, Osoba, Email, Telefon, Opis,
                                                   WaznaDo, WydanaDnia, WaznoscUpgrade, Podpis);
            m_dsOpis.Funkcjonalnosc.Clear();
            foreach (Linia linia in m_lstLinie)
                m_dsOpis.Funkcjonalnosc.AddFunkcjonalnoscRow((int)linia.Funkcja, linia.Status, linia.Ilosc);
        }
        #endregion

        /// <summary>
        /// Klucz wiersza licencji w bazie (LIC_Klucz): skrót numeru, lokalu, daty ważności i treści licencji.
        /// Zmiana któregokolwiek z nich bez nowego klucza daje wiersz odrzucany przy sprawdzeniu.
        /// </summary>
        public static string PodajKlucz(int p_iNumer, int p_iLOKID, DateTime p_datWaznaDo, string p_strTresc)
        {
            // Example: number 7 and local 2 give "7|2|", then the date as yyyy-MM-dd, "|" and the
            // text. A null text counts as empty and the time of day is ignored.
            string strDane = p_iNumer.ToString(CultureInfo.InvariantCulture) + "|" + p_iLOKID.ToString(CultureInfo.InvariantCulture) + "|"
                           + p_datWaznaDo.ToString(FormatDaty, CultureInfo.InvariantCulture) + "|" + (p_strTresc ?? string.Empty);
            using (SHA256 sha = SHA256.Create())
            {
                byte[] skrot = sha.ComputeHash(Encoding.UTF8.GetBytes(strDane));
                // Only the first 20 of SHA-256's 32 bytes are used, which gives 40 uppercase hex
                // characters once the dashes are removed.
                return BitConverter.ToString(skrot, 0, 20).Replace("-", string.Empty);
            }
        }

        public object Clone()
        {
            // The copy gets its own list and tables, so a later change to either object does not
            // reach the other.
            PelnaLicencja kopia = new PelnaLicencja();
            Przepisz(this, kopia);
            // Przepisz skips OpisBledu, so the copy gets the last error text here.
            kopia.OpisBledu = OpisBledu;
            return kopia;
        }
    }
}
