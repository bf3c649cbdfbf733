/*
 * Client for a central HTTP service. Each public method packs its arguments into delimited text
 * ('|' or DaneStale.ACK), a single value or JSON. It posts this to a "command?type=..." path
 * through WyslijZadanieDoSerweraIPobierzOdpowiedz and turns the reply text into a date, number,
 * flag, list or DataSet. The sender pings the host first, gzips bodies over 1024 bytes and returns
 * failures as text instead of throwing, so callers judge success by reply length or by parsing.
 * ZgloszenieProgramu stores the licence number and version that the translation and string calls
 * later send. GetUUID runs wmic on every call to identify the machine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Management;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Data;
using System.Net.NetworkInformation;
using System.Globalization;
using System.Linq;
namespace Narzedzia
{
    /// <summary>
    /// Klasa realizująca połączenie z serwerem centrum
    /// </summary>
    public class PolaczenieZS4HCentrum
    {
        private string m_strNumerLicencji = string.Empty;
        private string m_strWersja = string.Empty;
        /// <summary>
        /// Base prepended to every relative command path; callers may replace it.
        /// </summary>
        public string SerwerRoboczy = "https://centrum.example/svr/";
        /// <summary>
        /// Sends the local time formatted by SqlKonw.Dat. The reply counts only if it is longer
        /// than 10 characters and parses as a date in the current culture; otherwise
        /// DateTime.MinValue is returned, so error text never becomes a date.
        /// </summary>
        public DateTime DataCentrum()
        {
            DateTime Wynik = DateTime.MinValue;
            string Parametry = SqlKonw.Dat(DateTime.Now);
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=DATA", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            if (Odpowiedz.Length > 10 && DateTime.TryParse(Odpowiedz, out Wynik))
            {
                return Wynik;
            }
            else
            {
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Returns the hardware-key expiry date, using an encrypted local cache file. A cached
        /// value is used only while CzyDataOK is true, the decrypted text has at least six '|'
        /// fields, fields 3, 4 and 5 equal the licence number, this machine's UUID and IDBazy, and
        /// the date in field 2 is not yet past. Otherwise the server is asked with KEYREAD, and if
        /// that yields no usable date a key is created with KEYCREATE. SposobSprawdzenia names the
        /// path taken. DataSerwera is filled only on the server path and stays MinValue when the
        /// file is used.
        /// </summary>
        public DateTime WaznoscKluczaSprzetowego(string IDBazy, string NumerLicencji, string OpisStanowiska, string NazwaFirmy, bool CzyDataOK, ref DateTime DataSerwera, out string SposobSprawdzenia)
        {
            SposobSprawdzenia = "ERROR";
            DataSerwera = DateTime.MinValue;
            SzyfrowanieDES SZ = new SzyfrowanieDES();
            string[] strPodział;
            DateTime DataWyniku = DateTime.MinValue;
            string NazwaPliku = System.IO.Path.Combine(Katalogi.DaneAplikacji, "LocalKey.txt");
            string UUID = GetUUID();
            string Dane = string.Empty;
            if (File.Exists(NazwaPliku))
            {
                // When the caller reports that its date is not trustworthy, the cache is deleted
                // and the server is always consulted.
                if (!CzyDataOK)
                {
                    try
                    {
                        Dane = string.Empty;
                        File.Delete(NazwaPliku);
                    }
                    catch (Exception e)
                    {
                        SposobSprawdzenia = "ERROR 1 " + e.Message;
                    }
                }
                else
                {
                    try
                    {
                        StreamReader ODczyt = new StreamReader(NazwaPliku);
                        Dane = ODczyt.ReadToEnd();
                        Dane = SZ.OdSzyfrujString(Dane);
                        ODczyt.Close();
                    }
                    catch (Exception e)
                    {
                        SposobSprawdzenia = "ERROR 2 " + e.Message;
                        Dane = string.Empty;
                    }
                    // Empty or undecryptable contents produce fewer than six fields, so they fall
                    // into the delete branch below.
                    strPodział = Dane.Split('|');
                    if (strPodział.Length > 5)
                    {
                        //zgodność z licencja
                        if (strPodział[3] == NumerLicencji && strPodział[4] == UUID && strPodział[5] == IDBazy)
                        {
                            if (!DateTime.TryParse(strPodział[2], out DataWyniku))
                            {
                                DataWyniku = DateTime.MinValue;
                            }
                        }
                        else //plik jest przypisany do innej licencji lub sprzętu
                        {
                            try
                            {
                                Dane = string.Empty;
                                File.Delete(NazwaPliku);
                            }
                            catch (Exception e)
                            {
                                SposobSprawdzenia = "ERROR 3 " + e.Message;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            Dane = string.Empty;
                            File.Delete(NazwaPliku);
                        }
                        catch (Exception e)
                        {
                            SposobSprawdzenia = "ERROR 4 " + e.Message;
                        }
                    }
                }

            }
            // Also true when no usable cache was found, since DataWyniku is then still MinValue.
            if (DataWyniku < DateTime.Now)
            {
                //pobranie aktualnego czasu z serwera
                DataSerwera = DataCentrum();
                // KEYREAD payload: UUID|IDBazy|NumerLicencji.
                Dane = UUID + "|" + IDBazy + "|" + NumerLicencji;
                Dane = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=KEYREAD", Encoding.UTF8.GetBytes(Dane), string.Empty, string.Empty, string.Empty, "POST");
                if (Dane.Length > 10)
                {
                    //sprawdzenie czy ma format daty
                    strPodział = Dane.Split('|');
                    // The reply is kept only with at least three fields, and its date comes from
                    // field 2. Shorter or error replies clear Dane so nothing is cached.
                    if (strPodział.Length > 2)
                    {
                        if (!DateTime.TryParse(strPodział[2], out DataWyniku))
                        {
                            DataWyniku = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        Dane = string.Empty;
                    }
                }
                else
                {
                    Dane = string.Empty;
                }
                //jesli rok < 2000 to blad dostepu - utwórz nowy
                if (DataWyniku.Year < 2000)
                {
                    // The fixed creation date is what the method returns on this path, whatever
                    // the KEYCREATE reply says.
                    DataWyniku = new DateTime(2020, 1, 1);
                    // Apostrophes become spaces before SqlKonw.Str, and the fields go in order
                    // UUID|IDBazy|date|licence|description|company.
                    Dane = UUID + "|" + IDBazy + "|" + SqlKonw.Dat(DataWyniku) + "|" + NumerLicencji + "|" + SqlKonw.Str(OpisStanowiska.Replace('\'',' ')) + "|" + SqlKonw.Str(NazwaFirmy.Replace('\'', ' '));
                    Dane = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=KEYCREATE", Encoding.UTF8.GetBytes(Dane), string.Empty, string.Empty, string.Empty, "POST");
                    //zabezpieczenie odpowiedzi (zeby przerwua zła odpowiedź)
                    if (Dane.Length < 30)
                    {
                        Dane = string.Empty;
                    }
                    SposobSprawdzenia = "New key created";
                }
                else
                {
                    SposobSprawdzenia = "Read from internet server";
                }

            }
            else
            {
                SposobSprawdzenia = "Read from file";
            }
            //zapis aktualnego pliku
            if (Dane.Length > 0)
            {
                try
                {
                    StreamWriter OZapis = new StreamWriter(new FileStream(NazwaPliku, FileMode.Create));
                    OZapis.Write(SZ.SzyfrujString(Dane));
                    OZapis.Close();
                }
                catch (Exception e)
                {
                }
            }
            return DataWyniku;
        }
        /// <summary>
        /// Sends NumerKlienta|Opis|DaneZebrane|1|Telefon|Email|. '|' inside the texts becomes a
        /// space so the field count stays fixed. The raw reply is returned, including any "Error:
        /// ..." text.
        /// </summary>
        public string ZglosProblem(string Opis, string DaneZebrane, int NumerKlienta, string Telefon,string Email)
        {
            string Parametry = NumerKlienta.ToString() + "|";
            Parametry += SqlKonw.Str(Opis.Replace('|', ' ')) + "|";
            Parametry += SqlKonw.Str(DaneZebrane.Replace('|', ' ')) + "|1|";
            Parametry += SqlKonw.Str(Telefon.Replace('|', ' ')) + "|";
            Parametry += SqlKonw.Str(Email.Replace('|', ' ')) + "|";
            string Zwrot = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=DODAJPROBLEM", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");

            return Zwrot;
        }
        /// <summary>
        /// Error text is not JSON, so deserialisation throws and the method returns null.
        /// </summary>
        public DataSet InformacjeOProblemie(string ID)
        {
            //Odpowiedź w formacie JSON
            string Parametry = ID;
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=SPRAWDZPROBLEM", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            DataSet DS = null;
            try
            {
                DS = JsonConvert.DeserializeObject<DataSet>(Odpowiedz);
            }
            catch (Exception e)
            {
                DS = null;
            }
            return DS;
        }
        /// <summary>
        /// Success is any reply containing "OK", not only an exact match.
        /// </summary>
        public bool ZakmnijProblem(string ID, byte Poziom, string Komentarz)
        {
            string Parametry = ID + "|";
            Parametry += Poziom.ToString() + "|";
            Parametry += Komentarz;
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=ZAMKNALKLIENT", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            return Odpowiedz.Contains("OK");
        }
        /// <summary>
        /// The '|' replacement runs after SqlKonw.Str, on its output.
        /// </summary>
        public string SprawdzKlienta(string telefon, int NumerKlienta)
        {
            string Parametry = NumerKlienta.ToString() + "|";
            Parametry += SqlKonw.Str(telefon).Replace('|', ' ');
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=SPRAWDZKLIENTA", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            return Odpowiedz;
        }
        public string EdycjaKlienta(Klient K)
        {
            // JSON matches the application/json content type the sender uses by default for POST.
            string Parametry = JsonConvert.SerializeObject(K);
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=EDYCJAKLIENTA", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            return Odpowiedz;
        }
        /// <summary>
        /// Replies under 5 characters count as no messages. Otherwise the text is split on ACK, and
        /// each piece is trimmed with empty ones dropped; for example "A", ACK, " B ", ACK gives
        /// ["A", "B"].
        /// </summary>
        public List<string> PobierzWiadomosci(long NumerLicencji)
        {
            string Parametry = NumerLicencji.ToString().Trim()+"|"+GetUUID();
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=NEWS", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            if (Odpowiedz.Length<5)
            {
                return new List<string>();
            }
            List<string> Wynik = new List<string>();
            string[] Wartosci = Odpowiedz.Split(DaneStale.ACK);
            foreach (string S in Wartosci)
            {
                if (S.Trim().Length > 0)
                {
                    Wynik.Add(S.Trim());
                }
            }
            return Wynik;
        }
        public List<string> PobierzListeZnanonimizowanych()
        {
            string Wysylka = Parametry.UID;
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=ANONIMLIST", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            // Same splitting as PobierzWiadomosci, but with a 20-character minimum.
            if (Odpowiedz.Length < 20)
            {
                return new List<string>();
            }
            List<string> Wynik = new List<string>();
            string[] Wartosci = Odpowiedz.Split(DaneStale.ACK);
            foreach (string S in Wartosci)
            {
                if (S.Trim().Length > 0)
                {
                    Wynik.Add(S.Trim());
                }
            }
            return Wynik;
        }
        public bool WyslijInformacjeOAnonimizacji(long NumerLicencji, string KONID)
        {
            string Wysylka = Parametry.UID + "|" + KONID + "|" + NumerLicencji.ToString().Trim() + "|" + GetUUID();
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=ANONIM", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            // Only the exact reply "OK", in any letter case and without surrounding spaces, counts
            // as success.
            if (Odpowiedz.ToUpper() != "OK")
            {
                return false;
            }
            return true;
        }
        public int WygenerujKOD(string Email)
        {
            // Payload is the trimmed e-mail, then '|', then the SSG and SSP names joined by "->".
            string Wysylka = Email.Trim() + "|" + Parametry.SSG_Nazwa + "->" + Parametry.SSP_Nazwa;
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=AKCEPT", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            int Wynik = 0;
            // Any non-numeric reply, including error text, yields -1.
            if (!int.TryParse(Odpowiedz.Trim(), out Wynik))
            {
                Wynik = -1;
            }

            return Wynik;
        }
        public int UsunKOD(int KOD)
        {
            string Parametry = SqlKonw.Int(KOD);
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=AKCEPTDELETE", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            int Wynik = 0;
            if (!int.TryParse(Odpowiedz.Trim(), out Wynik))
            {
                Wynik = -1;
            }

            return Wynik;
        }
        /// <summary>
        /// The UUID travels in the query string and the licence in the body. Success means a reply
        /// longer than 100 characters. The reply is handed back through the out parameter even on
        /// failure.
        /// </summary>
        public bool WyslijLicencje(string LicencjaWyslana, out string LicencjaZwracana)
        {
            LicencjaZwracana = string.Empty;
            string UUID = GetUUID();
            LicencjaZwracana = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=LICENCJA&uuid="+UUID, Encoding.UTF8.GetBytes(LicencjaWyslana), string.Empty, string.Empty, string.Empty, "POST");
            if (LicencjaZwracana.Length > 100)
            {
                return true;
            }
            return false;
        }
        public bool WyslanieMaila(string AdresatMaila, string TematMaila, string TrescMaila, bool CzyHTML)
        {
            // No hidden recipients, and the send time is now.
            return WyslanieMaila(AdresatMaila, string.Empty, TematMaila, TrescMaila, CzyHTML, DateTime.Now);
        }
        /// <summary>
        /// Fields are separated by ACK; the send time uses a 24-hour "yyyy-MM-dd HH:mm" format.
        /// Success is a reply that parses as a positive integer, and a non-numeric reply maps to
        /// -1000.
        /// </summary>
        public bool WyslanieMaila(string AdresatMaila, string AdresaciUkryci, string TematMaila, string TrescMaila, bool CzyHTML, DateTime DataWyslania)
        {
            string Parametry = AdresatMaila.Trim() + DaneStale.ACK;
            Parametry += AdresaciUkryci.Trim() + DaneStale.ACK;
            Parametry += TematMaila.Trim() + DaneStale.ACK;
            Parametry += TrescMaila.Trim() + DaneStale.ACK;
            Parametry += CzyHTML ? "1" + DaneStale.ACK : "0" + DaneStale.ACK;
            Parametry += DataWyslania.ToString("yyyy-MM-dd HH:mm");
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=MAIL", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            int Wynik = 0;
            if (!int.TryParse(Odpowiedz,out Wynik))
            {
                Wynik = -1000;
            }

            return Wynik > 0;
        }
        /// <summary>
        /// Must run before ZapiszTlumaczenie, OdczytajTlumaczenie, PobierzNapisy and
        /// PobierzVNCListeners, because they send the licence and version stored here. When
        /// p_bDodajUID is set, the UID is attached to the UUID with "::" inside the same field, so
        /// the field count stays four. A numeric reply becomes the session number in Parametry.
        /// </summary>
        public bool ZgloszenieProgramu(string p_strNumerLicencji, string p_strWersjaS4H, string p_strNIP, bool p_bDodajUID)
        {
            m_strNumerLicencji = p_strNumerLicencji;
            m_strWersja = p_strWersjaS4H;
            string Wysylka = m_strNumerLicencji+"|"+m_strWersja+"|"+GetUUID()+ (p_bDodajUID?"::"+Parametry.UID:string.Empty) +"|"+ p_strNIP;
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=SESJA", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            long Wynik = 0;
            if (long.TryParse(Odpowiedz.Trim(), out Wynik))
            {
                Parametry.SesjaZALTARENCentrum = Wynik;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the stored session number; success is any numeric reply.
        /// </summary>
        public bool KoniecSesjiS4HCentrum()
        {
            string Wysylka = Parametry.SesjaZALTARENCentrum.ToString().Trim();
            string Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=SESJAKONIEC", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            long Wynik = 0;
            if (long.TryParse(Odpowiedz.Trim(), out Wynik))
            {
                return true;
            }
            return false;
        }
        public string ZapiszTlumaczenie(string p_strOrg, string p_strJezyk,string p_strTlumaczenie)
        {
            string Odpowiedz = string.Empty;
            // Payload: licence|version|UUID|original|language|translation. The server reply is
            // returned unchanged.
            string Parametry = m_strNumerLicencji + "|" + m_strWersja + "|" + GetUUID() + "|"+p_strOrg+"|"+ p_strJezyk+ "|" + p_strTlumaczenie;
            Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=NATWRITE", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            return Odpowiedz;
        }
        public string OdczytajTlumaczenie(string p_strOrg, string p_strJezyk)
        {
            string Odpowiedz = string.Empty;
            string Parametry = m_strNumerLicencji + "|" + m_strWersja + "|" + GetUUID() + "|" + p_strOrg + "|" + p_strJezyk;
            Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=NATREAD", Encoding.UTF8.GetBytes(Parametry), string.Empty, string.Empty, string.Empty, "POST");
            // The length check guarantees the six characters that Substring(0, 6) needs. Replies
            // starting "Error:", the sender's error prefix, become empty.
            if(Odpowiedz.Length> 5)
            {
                if(Odpowiedz.Substring(0, 6) == "Error:")
                {
                    Odpowiedz = string.Empty;
                }
            }
            return Odpowiedz;
        }
        public DataSet PobierzNapisy(DateTime p_dtDataAktualizacji,string p_strJezyk)
        {
            DataSet DS = new DataSet();
            // The second argument lets the user's own Polish culture settings apply.
            DS.Locale = new CultureInfo("pl-PL", true);
            DS.Tables.Add(p_strJezyk.ToUpper());
            //Czulość na znaki - nie działa jak jest tylko błąd
            if (!File.Exists(Path.Combine(Application.StartupPath, "NapisyCI.sem")))
            {
                DS.Tables[0].CaseSensitive = true;
            }
            DataColumn DColumn1 = new DataColumn("x", typeof(string));
            DS.Tables[0].Columns.Add(DColumn1);
            DataColumn DColumn2 = new DataColumn("y", typeof(string));
            DS.Tables[0].Columns.Add(DColumn2);
            DataColumn DColumni = new DataColumn("id", typeof(Int64));
            DS.Tables[0].Columns.Add(DColumni);
            DataColumn DColumn3 = new DataColumn("v", typeof(bool));
            DS.Tables[0].Columns.Add(DColumn3);
            string Odpowiedz = string.Empty;
            string Wysylka = m_strNumerLicencji + "|" + m_strWersja + "|" + GetUUID() + "|" + p_dtDataAktualizacji.ToString("yyyy-MM-dd hh:mm:sss")+"|"+ p_strJezyk.ToLower();
            Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=NATGET", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            string[] Linie = Odpowiedz.Split(DaneStale.ACK);
            for (int i = 0; i < Linie.Length; i++)
            {
                string[] Pola = Linie[i].Split('|');
                if (Pola.Length == 2)
                {
                    DS.Tables[0].Rows.Add(Pola[0], Pola[1], -1*i, false);
                }
            }
            // Marks the loaded rows as unchanged, so GetChanges later returns only edits made
            // after loading.
            DS.AcceptChanges();
            return DS;
        }
        /// <summary>
        /// pobranie listy hostów ostatnio nawiązujących połączenia
        /// </summary>
        public DataSet PobierzVNCListeners(DateTime p_dtDataAktualizacji, string p_strJezyk)
        {
            DataSet DS = new DataSet();
            DS.Tables.Add("T");
            DataColumn DColumn0 = new DataColumn("ID", typeof(Int32));
            DS.Tables[0].Columns.Add(DColumn0);
            DataColumn DColumn1 = new DataColumn("Opis", typeof(string));
            DS.Tables[0].Columns.Add(DColumn1);
            DataColumn DColumn2 = new DataColumn("Adres", typeof(string));
            DS.Tables[0].Columns.Add(DColumn2);
            string Odpowiedz = string.Empty;
            string Wysylka = m_strNumerLicencji + "|" + m_strWersja + "|" + GetUUID() + "|" + p_dtDataAktualizacji.ToString("yyyy-MM-dd hh:mm:sss") + "|" + p_strJezyk.ToLower();
            Odpowiedz = WyslijZadanieDoSerweraIPobierzOdpowiedz("command?type=VNCGET", Encoding.UTF8.GetBytes(Wysylka), string.Empty, string.Empty, string.Empty, "POST");
            string[] Linie = Odpowiedz.Split(DaneStale.ACK);
            for (int i = 0; i < Linie.Length; i++)
            {
                string[] Pola = Linie[i].Split('|');
                if (Pola.Length == 2)
                {
                    DS.Tables[0].Rows.Add(i, Pola[0], Pola[1]);
                }
            }
            DS.AcceptChanges();
            return DS;
        }


        #region PRIVATE FUNCTION

        /// <summary>
        /// Saves the XML to memory. With usunBOM set it drops the first three bytes only when each
        /// of them is one of the UTF-8 byte-order-mark values 0xEF, 0xBB or 0xBF. A null document
        /// gives an empty array.
        /// </summary>
        byte[] KonwertujToString(System.Xml.XmlDocument XML, bool usunBOM)
        {
            byte[] data = new byte[]{};
            if (XML == null)
            {
                return data;
            }
            using (var ms = new MemoryStream())
            {
                XML.Save(ms);
                if (usunBOM)
                {
                    var xmlBytes = ms.ToArray();
                    bool czyPreabuła = false;
                    for (int i = 0; i < 3; i++)
                    {
                        if (xmlBytes[i]==0xef || xmlBytes[i]==0xbb || xmlBytes[i]==0xbf)
                        {
                            czyPreabuła = true;
                        }
                        else
                        {
                            czyPreabuła = false;
                            break;
                        }

                    }
                    if (czyPreabuła)
                    {
                        data = new byte[xmlBytes.Length - 3]; 
                        Array.Copy(xmlBytes, 3, data, 0, data.Length);
                    }
                    else
                    {
                        data = new byte[xmlBytes.Length];
                        Array.Copy(xmlBytes, data, data.Length);

                    }
                }
                else
                {
                    data = ms.ToArray();
                }
            }
            return data;
        }

        /// <summary>
        /// Funkcja odpowiedzialna za identyfikację komputera.
        /// </summary>
        private string GetProcessorId()
        {
            //Tworzymy obiekt, który pobierze nam potrzebne informacje
            ManagementClass managClass = new ManagementClass("win32_processor");

            //Za jego pomocą pobieramy właściwości
            ManagementObjectCollection managCollec = managClass.GetInstances();

            string id = string.Empty;

            //Uruchamiamy pętlę foreach
            foreach (ManagementObject managObj in managCollec)
            {
                //Pobieramy informacje o ID naszego procesora i zapisujemy w zmiennej id
                id = managObj.Properties["processorID"].Value.ToString();

                //Przerywamy pętle foreach
                break;
            }

            return id;
        }
        /// <summary>
        /// Starts a hidden cmd running wmic and reads all of its output. It removes the "UUID"
        /// header word, then trims and upper-cases the rest. A new process starts on every call,
        /// and many payloads call this.
        /// </summary>
        private string GetUUID()
        {
            // odczyt UUID komputera za pomocą wmic
            ProcessStartInfo processInfo;
            processInfo = new ProcessStartInfo("cmd", "/c wmic csproduct get UUID");

            // przechwycenie wyjścia bez tworzenia okna
            processInfo.RedirectStandardOutput = true;
            processInfo.UseShellExecute = false;
            processInfo.CreateNoWindow = true;

            // Create and start the process
            var whoisProcess = new Process();
            whoisProcess.StartInfo = processInfo;
            whoisProcess.Start();

            return whoisProcess.StandardOutput.ReadToEnd().Replace("UUID", string.Empty).Trim().ToUpper();
        }
        /// <summary>
        /// Copies only MemoryStream.Length bytes because GetBuffer can return a larger internal
        /// array. Any save error yields an empty array, and no byte-order mark is removed.
        /// </summary>
        private byte[] KonwertujToString(System.Xml.XmlDocument XML)
        {
            if (XML != null)
            {
                try
                {
                    using (MemoryStream MSarray = new MemoryStream())
                    {
                        XML.Save(MSarray);
                        byte[] Tablica = new byte[MSarray.Length];
                        Buffer.BlockCopy(MSarray.GetBuffer(), 0, Tablica, 0, Tablica.Length);
                        return Tablica;

                    }
                }
                catch (Exception E)
                {
                }
            }
            return new byte[] { };
        }
        private byte[] Compress(byte[] raw)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                // leaveOpen is true so the memory stream stays readable after the gzip stream is
                // disposed. Disposing it first writes the gzip footer that ToArray must include.
                using (GZipStream gzip = new GZipStream(memory,
                    CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return memory.ToArray();
            }
        }
        private byte[] Decompress(byte[] gzip)
        {
            // Create a GZIP stream with decompression mode.
            // ... Then create a buffer and write into while reading from the GZIP stream.
            using (GZipStream stream = new GZipStream(new MemoryStream(gzip),
                CompressionMode.Decompress))
            {
                const int size = 4096;
                byte[] buffer = new byte[size];
                using (MemoryStream memory = new MemoryStream())
                {
                    int count = 0;
                    // Reads in 4096-byte chunks until Read returns 0, which marks the end of the
                    // decompressed data.
                    do
                    {
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            memory.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    return memory.ToArray();
                }
            }
        }
        /// <summary>
        /// Accepts a server certificate only when TLS reported no policy errors.
        /// </summary>
        private bool ValidateServerCertificate(object sender,
        X509Certificate certificate,
        X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Every request goes through here. Errors come back as text starting "Error: " rather than
        /// as exceptions, except an unparsable address, which returns "Error in Address ...".
        /// </summary>
        private string WyslijZadanieDoSerweraIPobierzOdpowiedz(string AdresMetody, byte[] DaneDoWyslania, string Autoryzacja, string RodzajWysylki, string DodatkowyNaglowek, string MetodaWysylki)
        {
            try
            {
                // ServicePointManager is process-wide, so a callback already installed elsewhere
                // is left in place.
                if (ServicePointManager.ServerCertificateValidationCallback == null)
                {
                    ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                }
                if (MetodaWysylki.Length == 0)
                {
                    MetodaWysylki = "POST";
                }
                // Addresses without "HTTP:" are treated as relative and prefixed with
                // SerwerRoboczy.
                if(AdresMetody.ToUpper().Contains("HTTP:") == false)
                {
                    AdresMetody = SerwerRoboczy + AdresMetody;
                }

                //sprawdzenie czy serwer do jakiego chcemy wysłać odpowiada (czy istnieje i jest aktywny
                int intTimeout = 500;
                // The ping timeout comes from the Centrum.PingTimeout semaphore, with 500 ms as
                // the fallback. A value of 0 or less disables the ping.
                if (!int.TryParse(Semafory._WartoscSemafora("Centrum.PingTimeout"), out intTimeout))
                {
                    intTimeout = 500;
                }
                if (intTimeout > 0 && AdresMetody.Contains("."))
                {
                    string strAdres = AdresMetody.ToLower().Replace("http://", string.Empty).Replace("https://", string.Empty);
                    // After the scheme is removed, the first piece longer than one character is
                    // taken as the host, so "host:8080/path" pings "host".
                    string[] Napisy = strAdres.Split(',','/',':','\\');
                    if (Napisy.Length > 0)
                    {
                        string strPierwszeSlowo = string.Empty;
                        for (int i = 0; i < Napisy.Length; i++)
                        {
                            if (Napisy[i].Length > 1)
                            {
                                strPierwszeSlowo = Napisy[i];
                                break;
                            }
                        }
                        if (strPierwszeSlowo.Length > 0)
                        {
                            Ping pingSender = new Ping();
                            PingOptions options = new PingOptions();
                            // Use the default Ttl value which is 128,
                            // but change the fragmentation behavior.
                            options.DontFragment = true;
                            // Create a buffer of 32 bytes of data to be transmitted.
                            byte[] buffer = new byte[32];
                            for (int x = 0; x < buffer.Length; x++)
                            {
                                buffer[x] = Convert.ToByte(x + 1);
                            }
                            //podejście trzy razy
                            PingReply reply = null;
                            // Up to three attempts. Total failure throws, and the general catch
                            // turns that into "Error: Ping timeout on host".
                            for (int j = 0; j < 3; j++)
                            {
                                reply = pingSender.Send(strPierwszeSlowo, intTimeout, buffer, options);
                                if (reply.Status == IPStatus.Success)
                                {
                                    break;
                                }
                            }
                            if (reply.Status != IPStatus.Success)
                            {
                                throw new Exception("Ping timeout on " + strPierwszeSlowo);
                            }
                        }
                    }
                }
                Uri URI = null;
                if (!Uri.TryCreate(AdresMetody, UriKind.Absolute, out URI)) return "Error in Address "+ AdresMetody;
                HttpWebRequest RequestWeb = WebRequest.CreateDefault(URI) as HttpWebRequest;
                if (RequestWeb == null) return string.Empty;

                // Compressed replies are inflated automatically before they are read.
                RequestWeb.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                RequestWeb.Method = MetodaWysylki;
                if (MetodaWysylki == "POST")
                {
                    if (RodzajWysylki.Length == 0)
                    {
                        RodzajWysylki = "application/json";
                    }
                    RequestWeb.ContentType = RodzajWysylki;
                }
                RequestWeb.UserAgent = "S4HCENTRUM";
                if (Autoryzacja.Length > 0)
                {
                    RequestWeb.Headers.Add("Authorization", Autoryzacja);
                }
                if (DodatkowyNaglowek.Length > 0)
                {
                    DodatkowyNaglowek.Replace('|', ' ');
                    RequestWeb.Headers.Add("Description", DodatkowyNaglowek);
                }
                //=========WysyłaDanych
                if (DaneDoWyslania.Length > 0)
                {
                    Stream ZapisDanych = RequestWeb.GetRequestStream();
                    // Bodies over 1024 bytes are gzipped and marked with a Content-Encoding
                    // header.
                    if (DaneDoWyslania.Length > 1024)
                    {
                        RequestWeb.Headers.Add("Content-Encoding", "gzip");
                        DaneDoWyslania = this.Compress(DaneDoWyslania);
                    }
                    ZapisDanych.Write(DaneDoWyslania, 0, DaneDoWyslania.Length);
                    ZapisDanych.Close();
                }
                //=========PobranieDanych
                HttpWebResponse response = RequestWeb.GetResponse() as HttpWebResponse;
                if (response == null) return string.Empty;
                Stream receiveStream = response.GetResponseStream();
                if (receiveStream == null) return string.Empty;
                StreamReader readStream = new StreamReader(receiveStream);
                string VROdpowiedz = readStream.ReadToEnd();
                readStream.Close();
                response.Close();
                return VROdpowiedz;
            }
            catch (WebException wex)
            {
                // For HTTP error statuses, the server's error body is preferred over the exception
                // message.
                HttpWebResponse resp = wex.Response as HttpWebResponse;
                string Error = string.Empty;
                if (resp != null)
                {
                    var stream = resp.GetResponseStream();
                    if (stream != null)
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            Error = reader.ReadToEnd();
                        }
                    }
                }
                if (Error.Length > 0)
                {
                    return "Error: " + Error;
                }
                else
                {
                    return "Error: " + wex.Message;
                }
            }
            catch (Exception E)
            {
                return "Error: " + E.Message;
            }

        }
        #endregion
    }
}
