using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aplikacja.DataSety;
using Narzedzia;
using SQLDostep;
using Zestawienia.DataSety;

namespace KasyECR
{
    /// <summary>
    /// Podstawa obsługi kasy ECR: opis stanowiska sprzedaży (kasy), dane do programowania kasy z bazy,
    /// zapis odczytanej sprzedaży do bazy, komunikaty operacji oraz komunikacja z kasą (port szeregowy,
    /// TCP, program zewnętrzny - driver kasy i pliki wymiany).
    /// </summary>
    public abstract class ECRAbstrakcyjna
    {
        #region Pola
        /// <summary>
        /// Czas oczekiwania na pierwszy bajt odpowiedzi kasy na porcie szeregowym (ms)
        /// </summary>
        private const int CZASOCZEKIWANIARS = 3000;
        /// <summary>
        /// Przerwa w napływie bajtów, po której odpowiedź z portu szeregowego uznaje się za kompletną (ms)
        /// </summary>
        private const int PRZERWAWTRANSMISJIRS = 100;
        /// <summary>
        /// Czas na połączenie TCP z kasą (ms)
        /// </summary>
        private const int CZASPOLACZENIATCP = 3000;

        private int m_iIDKasy = 0;
        private string m_strNazwaKasy = string.Empty;
        private DaneDoKas m_DaneProgramowania = new DaneDoKas();
        private NetworkStream m_StrumienTCP = null;

        /// <summary>
        /// Pracownik, któremu przypisuje się zapisy w bazie
        /// </summary>
        public int IDPracownikaWykonujacegoZadanie = 0;
        /// <summary>
        /// Numer unikatowy kasy (odczytany z kasy)
        /// </summary>
        public string NumerUnikatowy = string.Empty;
        /// <summary>
        /// Opis typu kasy (odczytany z kasy)
        /// </summary>
        public string OpisTypuKasy = string.Empty;

        /// <summary>
        /// Dane odczytane z kasy: sprzedaż towarów, płatności, wpłaty i wypłaty
        /// </summary>
        protected DSOdczytKasy DaneOdczytane = new DSOdczytKasy();
        /// <summary>
        /// Opis połączenia z kasą (SSP_OpisPolaczenia), np. "COM1,9600" albo "IP 192.168.1.5:1000"
        /// </summary>
        protected string OpisPolaczenia = string.Empty;
        /// <summary>
        /// Opis podtypu kasy (SSP_OpisTypu)
        /// </summary>
        protected string NazwaPodTypu = string.Empty;
        protected SqlPolaczenie Polaczenie = new SqlPolaczenie();
        protected SerialPort PortRS = null;
        protected TcpClient m_tcpClient = new TcpClient();
        protected string AdresIP = string.Empty;
        protected int Port = 0;
        /// <summary>
        /// Numer stanowiska sprzedaży (SSP_Nr)
        /// </summary>
        protected int NrKasy = 0;
        /// <summary>
        /// Grupa stanowisk sprzedaży kasy (SSP_SSGID)
        /// </summary>
        protected int SSGID = 0;
        /// <summary>
        /// NIP zapisany w kasie (o ile kasa go podaje)
        /// </summary>
        protected string NumerNIP = string.Empty;
        protected bool CzyFiskalna = false;
        protected bool CzyWykonanoRaportDobowy = false;
        /// <summary>
        /// Dane odczytywane z kasy są zapisywane do bazy w trakcie odczytu
        /// </summary>
        protected bool CzyZapisNatychmiastowy = false;
        /// <summary>
        /// Katalog drivera kasy względem katalogu bieżącego, np. "\Ecr\"
        /// </summary>
        protected string KatalogDrivera = "\\Ecr\\";
        protected string NazwaDrivera = string.Empty;
        protected string NazwaLogu = string.Empty;
        protected string NazwaHistorii = string.Empty;
        protected UruchomienieProgramuZewnetrznego Uruchomienie = new UruchomienieProgramuZewnetrznego();
        /// <summary>
        /// Linijki zamówień odczytanych z kasy: towar|ilość|data|porcja| ...
        /// </summary>
        protected string LinijkiZamowieniaZKasy = string.Empty;
        /// <summary>
        /// Jednostki miary towarów do programowania i ich numery w kasie
        /// </summary>
        protected SortedList<string, byte> PobraneJednostkiMiary = new SortedList<string, byte>();
        protected char Separator = DaneStale.Separator;
        #endregion

        #region Zdarzenia
        /// <summary>
        /// Komunikat operacji; nadawcą jest treść komunikatu
        /// </summary>
        public event EventHandler Komunikat;
        #endregion

        /// <summary>
        /// Kasa stanowiska sprzedaży: nazwa, numer, grupa, podtyp i opis połączenia z danych stanowisk sprzedaży
        /// </summary>
        /// <param name="SSPID">ID stanowiska sprzedaży</param>
        protected ECRAbstrakcyjna(int SSPID)
        {
            m_iIDKasy = SSPID;
            IDPracownikaWykonujacegoZadanie = DanePobrane.ZalogowanyUzytkownik.IDPracownika;
            DataRow Stanowisko = DanePobrane.DanePobraneKlasa.PobierzStanowiskoZBufora(SSPID);
            if (Stanowisko == null) return;
            m_strNazwaKasy = WalkaZNullami.String2String(Stanowisko["SSP_Nazwa"]).Trim();
            NrKasy = WalkaZNullami.Int2Int(Stanowisko["SSP_Nr"]);
            SSGID = WalkaZNullami.Int2Int(Stanowisko["SSP_SSGID"]);
            if (Stanowisko.Table.Columns.Contains("SSP_OpisTypu"))
                NazwaPodTypu = WalkaZNullami.String2String(Stanowisko["SSP_OpisTypu"]).Trim();
            if (Stanowisko.Table.Columns.Contains("SSP_OpisPolaczenia"))
                OpisPolaczenia = WalkaZNullami.String2String(Stanowisko["SSP_OpisPolaczenia"]).Trim();
        }

        #region Właściwości
        public int IDKasy { get { return m_iIDKasy; } }

        public string NazwaKasy { get { return m_strNazwaKasy; } }

        /// <summary>
        /// Dane do programowania kasy pobrane z bazy (PobierzDaneDoProgramowaniaKasy)
        /// </summary>
        public DaneDoKas DaneProgramowania { get { return m_DaneProgramowania; } }

        /// <summary>
        /// Kasa sama zapisuje w bazie zaprogramowane towary (po programowaniu nie trzeba ich zapisywać)
        /// </summary>
        public virtual bool CzyZapisujeDaneNaBiezaco { get { return false; } }

        /// <summary>
        /// Do programowania i odczytu pobierane są także towary usunięte z kasy
        /// </summary>
        protected virtual bool CzyPobieracTowaryUsuwane { get { return false; } }

        /// <summary>
        /// Nazwy towarów krótsze niż DlugoscNazwyTowaru są uzupełniane kropkami
        /// </summary>
        protected virtual bool CzyUzupelniacNazwyKropkami { get { return false; } }

        /// <summary>
        /// Najdłuższy czas działania drivera kasy
        /// </summary>
        protected virtual int CzasDzialaniaDriveraWSekundach { get { return 300; } }

        /// <summary>
        /// Czas oczekiwania na odpowiedź kasy po TCP (ms)
        /// </summary>
        protected virtual int DomyslnyCzasOczekiwaniaTCP { get { return 3000; } }

        /// <summary>
        /// Przerwa w napływie danych TCP, po której odpowiedź uznaje się za kompletną (ms)
        /// </summary>
        protected virtual int MozliwaPrzerwaWTransmisjiTCPMilisekund { get { return 100; } }

        /// <summary>
        /// Bajt kończący odpowiedź kasy (-1: odpowiedź kończy przerwa w transmisji)
        /// </summary>
        protected virtual int WartoscZnakuKoncaWiersza { get { return -1; } }
        #endregion

        #region Metody abstrakcyjne i wirtualne
        public abstract string NazwaTypuKasy();

        /// <summary>
        /// Najdłuższa nazwa towaru w kasie
        /// </summary>
        public abstract byte DlugoscNazwyTowaru();

        public abstract bool Odczytaj();

        public abstract bool Test();

        public abstract bool Wyczysc();

        public abstract bool Wyzeruj();

        public abstract bool Zaprogramuj();

        public virtual bool UstawStawkiVAT()
        {
            WyslijKomunikat(Napisy.Napis("Kasa nie obsługuje ustawiania stawek VAT"), 3);
            return false;
        }

        /// <summary>
        /// Czynności po zapisaniu odczytanych danych (np. usunięcie plików wymiany)
        /// </summary>
        public virtual void OperacjePoOdczycie()
        {
        }

        /// <summary>
        /// Zapis odczytanych danych do bazy
        /// </summary>
        public virtual bool ZapiszPobraneDane(DateTime DataOdczytu)
        {
            return ZapiszPobraneDaneStandard(DataOdczytu);
        }

        /// <summary>
        /// Liczba pierwszych znaków nazwy, w których nazwy towarów w kasie mają się różnić
        /// </summary>
        protected virtual byte DlugoscNazwyUnikalnej()
        {
            return DlugoscNazwyTowaru();
        }

        /// <summary>
        /// Nazwa towaru w postaci do kasy
        /// </summary>
        protected virtual string ObrobkaNazwyTowaru(string Nazwa)
        {
            Nazwa = StringNieDluzszyNiz(Nazwa, DlugoscNazwyTowaru());
            return CzyUzupelniacNazwyKropkami ? Nazwa.PadRight(DlugoscNazwyTowaru(), '.') : Nazwa;
        }

        /// <summary>
        /// ID artykułu (ARTID) towaru o numerze z kasy; 0, gdy kasa nie ma takiego towaru w danych do programowania
        /// </summary>
        protected virtual int PrzekodujTowar(int Wejsciowy)
        {
            DaneDoKas.TowaryRow Towar = TowarONumerze(Wejsciowy);
            return Towar == null ? 0 : Towar.ID;
        }

        /// <summary>
        /// ID artykułu (ARTID) towaru o kodzie kreskowym (także dodatkowym); 0, gdy go nie ma w danych do programowania
        /// </summary>
        protected int PrzekodujTowar(string KodPaskowy)
        {
            KodPaskowy = (KodPaskowy ?? string.Empty).Trim();
            if (KodPaskowy.Length == 0)
                return 0;
            PobierzDaneDoProgramowaniaKasy();
            foreach (DaneDoKas.TowaryRow Towar in m_DaneProgramowania.Towary)
                if (Towar.KodPaskowy.Trim() == KodPaskowy)
                    return Towar.ID;
            foreach (DaneDoKas.DodatkoweEANRow Kod in m_DaneProgramowania.DodatkoweEAN)
                if (Kod.EAN.Trim() == KodPaskowy)
                    return PrzekodujTowar(Kod.NumerTowaru);
            return 0;
        }
        #endregion

        #region Komunikaty
        /// <summary>
        /// Komunikat operacji (poziom: 0 wynik, 1 informacja, 3 błąd)
        /// </summary>
        protected void WyslijKomunikat(string Tresc, int Poziom)
        {
            if (Komunikat != null)
                Komunikat(Tresc, EventArgs.Empty);
        }
        #endregion

        #region Dane do programowania
        /// <summary>
        /// Pobiera z bazy dane do programowania kasy, o ile nie zostały już pobrane; nazwy towarów
        /// dostosowuje do kasy, jednostkom miary nadaje numery
        /// </summary>
        protected bool PobierzDaneDoProgramowaniaKasy()
        {
            if (m_DaneProgramowania.Towary.Rows.Count > 0)
                return true;
            DataSet Dane = SqlKomendy.DaneDoProgramowaniaKasy(Polaczenie, IDKasy, CzyPobieracTowaryUsuwane);
            if (Dane == null || Dane.Tables.Count < m_DaneProgramowania.Tables.Count)
                return false;
            try
            {
                m_DaneProgramowania.Clear();
                for (int i = 0; i < m_DaneProgramowania.Tables.Count; i++)
                    m_DaneProgramowania.Tables[i].Merge(Dane.Tables[i], false, MissingSchemaAction.Ignore);
                m_DaneProgramowania.AcceptChanges();
            }
            catch (Exception ex)
            {
                WyslijKomunikat(ex.Message, 3);
                m_DaneProgramowania.Clear();
                return false;
            }

            List<string> Nazwy = new List<string>();
            foreach (DaneDoKas.TowaryRow Towar in m_DaneProgramowania.Towary)
            {
                string Nazwa = ObrobkaNazwyTowaru(Towar.Nazwa.Trim());
                string Poczatek = StringNieDluzszyNiz(Nazwa, DlugoscNazwyUnikalnej());
                // Nazwy różniące się dopiero za DlugoscNazwyUnikalnej znakiem dostają na końcu tej części numer towaru
                if (Nazwy.Contains(Poczatek))
                {
                    string Numer = Towar.Numer.ToString();
                    Poczatek = StringNieDluzszyNiz(Poczatek, Math.Max(0, DlugoscNazwyUnikalnej() - Numer.Length - 1)).TrimEnd() + " " + Numer;
                    Nazwa = ObrobkaNazwyTowaru(Poczatek + Nazwa.Substring(Math.Min(Nazwa.Length, DlugoscNazwyUnikalnej())));
                }
                Nazwy.Add(Poczatek);
                Towar.Nazwa = Nazwa;
                NumerJednostkiMiary(Towar.JM);
            }
            m_DaneProgramowania.AcceptChanges();
            return true;
        }

        private DaneDoKas.TowaryRow TowarONumerze(int Numer)
        {
            foreach (DaneDoKas.TowaryRow Towar in m_DaneProgramowania.Towary)
                if (Towar.Numer == Numer)
                    return Towar;
            return null;
        }

        /// <summary>
        /// Numer towaru widoczny dla użytkownika (numer zaprogramowany w kasie); 0, gdy towaru nie ma w danych do programowania
        /// </summary>
        protected int PrzekodujTowarNaNumerWidoczny(int Wejsciowy)
        {
            PobierzDaneDoProgramowaniaKasy();
            return TowarONumerze(Wejsciowy) == null ? 0 : Wejsciowy;
        }

        /// <summary>
        /// ID operatora o numerze klucza kasjera w kasie; 0, gdy takiego kasjera nie ma
        /// </summary>
        protected int PrzekodujKelnera(int NumerKlucza)
        {
            PobierzDaneDoProgramowaniaKasy();
            foreach (DaneDoKas.KelnerzyRow Kelner in m_DaneProgramowania.Kelnerzy)
                if (Kelner.NumerKlucza == NumerKlucza)
                    return Kelner.ID;
            return 0;
        }

        /// <summary>
        /// ID formy płatności o numerze w kasie; 0, gdy takiej formy nie ma
        /// </summary>
        protected byte PrzekodujFormePlatnosci(byte NumerNaKasie)
        {
            PobierzDaneDoProgramowaniaKasy();
            foreach (DaneDoKas.FormyPlatnosciRow Forma in m_DaneProgramowania.FormyPlatnosci)
                if (Forma.NumerNaKasie == NumerNaKasie)
                    return Forma.FPL_ID;
            return 0;
        }

        /// <summary>
        /// Litera stawki VAT o numerze (1 - A, 2 - B ...); A, gdy numer spoza A-H
        /// </summary>
        protected string KodStawkiVAT(int StawkaVAT)
        {
            if (StawkaVAT < 1 || StawkaVAT > 8)
                return "A";
            return ((char)('A' + StawkaVAT - 1)).ToString();
        }

        /// <summary>
        /// Numer jednostki miary w kasie (kolejne jednostki dostają kolejne numery od 1)
        /// </summary>
        protected byte NumerJednostkiMiary(string JM)
        {
            JM = (JM ?? string.Empty).Trim();
            byte Numer;
            if (!PobraneJednostkiMiary.TryGetValue(JM, out Numer))
            {
                Numer = (byte)(PobraneJednostkiMiary.Count + 1);
                PobraneJednostkiMiary.Add(JM, Numer);
            }
            return Numer;
        }
        #endregion

        #region Zapis do bazy
        /// <summary>
        /// Zapisuje w bazie towar tak, jak został zaprogramowany w kasie (towar wykreślony jest usuwany)
        /// </summary>
        public bool ZapiszDaneZaprogramowanegoTowaru(DaneDoKas.TowaryRow Towar)
        {
            if (Towar.RodzajOperacji == 3)
                return SqlKomendy.UsunZaprogramowanyTowar(Polaczenie, IDKasy, Towar.ID);
            return SqlKomendy.ZapiszZaprogramowanyTowar(Polaczenie, IDKasy, Towar.ID, Towar.Numer, Towar.Nazwa, Towar.StawkaVAT,
                Towar.CenaSprzedazy, Towar.KodPaskowy, Towar.NumerGrupy, Towar.NumerKlawisza, Towar.CzyCenaOtwarta,
                Towar.CzyOpakowanie, Towar.CzySprzedazUlamkow, Towar.PrecyzjaSprzedazy);
        }

        /// <summary>
        /// Zapisuje w bazie towar o numerze w kasie
        /// </summary>
        protected bool ZapiszDaneZaprogramowanegoTowaru(int Numer)
        {
            DaneDoKas.TowaryRow Towar = TowarONumerze(Numer);
            return Towar != null && ZapiszDaneZaprogramowanegoTowaru(Towar);
        }

        /// <summary>
        /// Zapis odczytanej sprzedaży jako jednej transakcji zmiany otwartej na dzień odczytu, wpłat i wypłat
        /// jako dokumentów kasowych; towary nieznane w bazie są pomijane z komunikatem
        /// </summary>
        public bool ZapiszPobraneDaneStandard(DateTime DataOdczytu)
        {
            if (CzyZapisNatychmiastowy && DaneOdczytane.Towary.Count == 0 && DaneOdczytane.Wplaty.Count == 0)
                return true;
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            StringBuilder Linijki = new StringBuilder();
            decimal Suma = 0;
            foreach (DSOdczytKasy.TowaryRow Towar in DaneOdczytane.Towary)
            {
                if (Towar.Ilosc == 0)
                    continue;
                int Numer = PrzekodujTowarNaNumerWidoczny(Towar.NumerArtykulu);
                if (Numer == 0 && Towar.ARTID > 0)
                    foreach (DaneDoKas.TowaryRow TowarKasy in m_DaneProgramowania.Towary)
                        if (TowarKasy.ID == Towar.ARTID)
                            Numer = TowarKasy.Numer;
                if (Numer == 0)
                {
                    WyslijKomunikat(Napisy.Napis("Brak towaru o id") + " " + Towar.NumerArtykulu.ToString(), 3);
                    continue;
                }
                decimal Cena = Math.Abs(Towar.Wartosc / Towar.Ilosc);
                Linijki.Append(Numer.ToString().Trim()).Append(Separator)
                    .Append(SqlKonw.Dec(Towar.Ilosc)).Append(Separator)
                    .Append(SqlKonw.Dec(ZaokraglanieLiczb.ZaokraglijKwote(Cena))).Append(Separator)
                    .Append("1").Append(Separator)
                    .Append("0").Append(Separator);
                Suma += Towar.Wartosc;
            }

            // Forma płatności transakcji: ta, którą kasa przyjęła najwięcej (domyślna, gdy kasa nie podaje płatności)
            byte FormaPlatnosci = 0;
            decimal NajwiekszaKwota = decimal.MinValue;
            foreach (DSOdczytKasy.FinanseRow Platnosc in DaneOdczytane.Finanse)
            {
                byte Forma = PrzekodujFormePlatnosci((byte)Platnosc.Numer);
                if (Forma > 0 && Platnosc.Kwota > NajwiekszaKwota)
                {
                    NajwiekszaKwota = Platnosc.Kwota;
                    FormaPlatnosci = Forma;
                }
            }
            if (FormaPlatnosci == 0)
                FormaPlatnosci = DanePobrane.DanePobraneKlasa.PobierzIdDomyslnejFormyPlatnosci();

            DateTime CzasZmiany = DataOdczytu.Date.AddHours(12);
            if (Linijki.Length > 0 || DaneOdczytane.Wplaty.Count > 0)
            {
                if (!SqlKomendy.SystemZewnetrznyOtwarcieZmiany(Polaczenie, NrKasy, CzasZmiany, "Odczyt kasy " + SqlKonw.Dat(DateTime.Now) + " " + NazwaKasy))
                {
                    WyslijKomunikat(Napisy.Napis("Bład otwarcia zmiany"), 3);
                    return false;
                }
                if (Linijki.Length > 0 && !SqlKomendy.SystemZewnetrznyTransakcjaZNumeremIOpisem(Polaczenie, NrKasy, FormaPlatnosci, true,
                    IDPracownikaWykonujacegoZadanie, Linijki.ToString(), CzasZmiany, 0, Napisy.Napis("Odczyt kasy") + " " + NazwaKasy + " " + SqlKonw.Dec(Suma)))
                {
                    WyslijKomunikat(Napisy.Napis("Bład zapisu transakcji"), 3);
                    SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy);
                    return false;
                }
                foreach (DSOdczytKasy.WplatyRow Wplata in DaneOdczytane.Wplaty)
                {
                    if (Wplata.Kwota == 0)
                        continue;
                    if (SqlKomendy.EdytujDokumentKasowoBankowy(Polaczenie, 0, CzasZmiany, IDKasy, Napisy.Napis("Przepisane z kasy ECR") + " " + SqlKonw.Dat(DateTime.Now),
                        (byte)(Wplata.Kwota > 0 ? 101 : 102), 0, Wplata.Kwota, 0, 0, 0, IDPracownikaWykonujacegoZadanie, FormaPlatnosci, 0, 0, 0, false, null) <= 0)
                    {
                        SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy);
                        return false;
                    }
                }
                if (!SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
                {
                    WyslijKomunikat(Napisy.Napis("Bład zamknięcia zmiany"), 3);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Zapis zamówienia odczytanego z kasy (linijki: towar|ilość|data|porcja|)
        /// </summary>
        protected bool ZapiszDokumentZamowienia(DateTime DataDokumentu, string Linijki, string Opis)
        {
            return SqlKomendy.ZapiszZamowienieZKasyECR(Polaczenie, IDKasy, DataDokumentu, Linijki, Opis, IDPracownikaWykonujacegoZadanie);
        }
        #endregion

        #region Licencja
        /// <summary>
        /// NIP podany przez kasę zgadza się z NIP-em licencji programu (porównanie samych cyfr); kasa, która
        /// NIP-u nie podaje, nie jest sprawdzana
        /// </summary>
        public bool CzyNipZgodnyZLicencja()
        {
            string NipKasy = new string((NumerNIP ?? string.Empty).Where(char.IsDigit).ToArray());
            if (NipKasy.Length == 0)
                return true;
            string NipLicencji = new string((DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP ?? string.Empty).Where(char.IsDigit).ToArray());
            return NipKasy == NipLicencji;
        }
        #endregion

        #region Odczyt ręczny
        /// <summary>
        /// Sprzedaż wpisana ręcznie przez użytkownika w oknie wczytywania
        /// </summary>
        public bool OdczytajRecznie()
        {
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }
            using (FrmWczytanieReczne Okno = new FrmWczytanieReczne(m_DaneProgramowania.Towary))
            {
                if (Okno.ShowDialog() != DialogResult.OK)
                    return false;
                DaneOdczytane.Clear();
                DaneOdczytane.Towary.Merge(Okno.DaneOdczytane.Towary);
                return true;
            }
        }
        #endregion

        #region Pomocnicze
        protected int IloscDni(int Miesiac, int Rok)
        {
            return DateTime.DaysInMonth(Rok, Miesiac);
        }

        /// <summary>
        /// Liczba zapisana z kropką albo przecinkiem; 0, gdy to nie liczba
        /// </summary>
        protected decimal KonwersjaString2Decimal(string Tekst)
        {
            decimal Wynik;
            if (decimal.TryParse((Tekst ?? string.Empty).Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out Wynik))
                return Wynik;
            return 0;
        }

        protected string StringNieDluzszyNiz(string Tekst, int Dlugosc)
        {
            Tekst = Tekst ?? string.Empty;
            return Tekst.Length > Dlugosc ? Tekst.Substring(0, Dlugosc) : Tekst;
        }

        protected byte[] SumaTabel(byte[] Pierwsza, byte[] Druga)
        {
            byte[] Wynik = new byte[Pierwsza.Length + Druga.Length];
            Pierwsza.CopyTo(Wynik, 0);
            Druga.CopyTo(Wynik, Pierwsza.Length);
            return Wynik;
        }
        #endregion

        #region Driver i pliki wymiany
        private string KatalogPracyDrivera
        {
            get { return Environment.CurrentDirectory + KatalogDrivera; }
        }

        /// <summary>
        /// Uruchamia driver kasy (NazwaDrivera) z parametrami i czeka na jego koniec
        /// </summary>
        protected bool UruchomDriver(string Parametry)
        {
            return UruchomDriver(NazwaDrivera, Parametry);
        }

        /// <summary>
        /// Uruchamia program z katalogu drivera (nazwa z ".exe" albo bez) i czeka na jego koniec
        /// </summary>
        protected bool UruchomDriver(string Program, string Parametry)
        {
            Uruchomienie.Katalog = KatalogPracyDrivera;
            Uruchomienie.NazwaProgramu = Program.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? Program : Program + ".exe";
            return Uruchomienie.Wykonaj(Parametry, CzasDzialaniaDriveraWSekundach, false);
        }

        /// <summary>
        /// Otwiera (nadpisuje) plik wymiany w podanym katalogu, a przy pustym w katalogu drivera
        /// </summary>
        protected bool OtworzPlikBinarny(string Katalog, string NazwaPliku, ref BinaryWriter Plik)
        {
            try
            {
                string Sciezka = Path.Combine(Katalog.Trim().Length > 0 ? Katalog : KatalogPracyDrivera, NazwaPliku);
                Plik = new BinaryWriter(new FileStream(Sciezka, FileMode.Create));
                return true;
            }
            catch (Exception ex)
            {
                WyslijKomunikat(Napisy.Napis("Błąd otwarcia pliku") + " " + NazwaPliku + " " + ex.Message, 3);
                return false;
            }
        }

        /// <summary>
        /// Zapisuje wiersz pliku wymiany zakończony CR LF: znak o kodzie do 255 jako bajt o tym kodzie,
        /// pozostałe znaki w kodowaniu Windows 1250
        /// </summary>
        protected void ZapiszDoPlikuBinarnego(string Tekst, BinaryWriter Plik)
        {
            Encoding Windows1250 = Encoding.GetEncoding(1250);
            foreach (char Znak in Tekst)
            {
                if (Znak < 256)
                    Plik.Write((byte)Znak);
                else
                    Plik.Write(Windows1250.GetBytes(new char[] { Znak }));
            }
            Plik.Write((byte)13);
            Plik.Write((byte)10);
        }
        #endregion

        #region Port szeregowy
        /// <summary>
        /// Ustawia PortRS wg opisu "COMn[,prędkość]"; port nie jest otwierany
        /// </summary>
        protected void UstawPortRS(string OpisPortu)
        {
            string[] Czesci = (OpisPortu ?? string.Empty).Trim().Split(',');
            if (PortRS == null)
                PortRS = new SerialPort();
            PortRS.PortName = Czesci[0].Trim();
            int Predkosc;
            if (Czesci.Length > 1 && int.TryParse(Czesci[1].Trim(), out Predkosc))
                PortRS.BaudRate = Predkosc;
            PortRS.ReadTimeout = CZASOCZEKIWANIARS;
            PortRS.WriteTimeout = CZASOCZEKIWANIARS;
        }

        /// <summary>
        /// Wysyła bajty do kasy (zamknięty port jest otwierany)
        /// </summary>
        protected bool WyslijRS(byte[] Dane)
        {
            if (PortRS == null)
                return false;
            try
            {
                if (!PortRS.IsOpen)
                    PortRS.Open();
                PortRS.DiscardInBuffer();
                PortRS.Write(Dane, 0, Dane.Length);
                return true;
            }
            catch (Exception ex)
            {
                WyslijKomunikat(Napisy.Napis("Błąd wysyłania do kasy") + " " + PortRS.PortName + " " + ex.Message, 3);
                return false;
            }
        }

        /// <summary>
        /// Odpowiedź kasy: czeka na pierwszy bajt, potem czyta, dopóki bajty napływają; pusta tablica, gdy kasa nie odpowiada
        /// </summary>
        protected byte[] OdbierzRS()
        {
            List<byte> Wynik = new List<byte>();
            if (PortRS == null || !PortRS.IsOpen)
                return Wynik.ToArray();
            try
            {
                DateTime Koniec = DateTime.Now.AddMilliseconds(CZASOCZEKIWANIARS);
                while (PortRS.BytesToRead == 0 && DateTime.Now < Koniec)
                    Thread.Sleep(10);
                Koniec = DateTime.Now.AddMilliseconds(PRZERWAWTRANSMISJIRS);
                while (DateTime.Now < Koniec)
                {
                    if (PortRS.BytesToRead > 0)
                    {
                        byte[] Bufor = new byte[PortRS.BytesToRead];
                        int Odczytane = PortRS.Read(Bufor, 0, Bufor.Length);
                        Wynik.AddRange(Bufor.Take(Odczytane));
                        if (WartoscZnakuKoncaWiersza >= 0 && Wynik[Wynik.Count - 1] == WartoscZnakuKoncaWiersza)
                            break;
                        Koniec = DateTime.Now.AddMilliseconds(PRZERWAWTRANSMISJIRS);
                        continue;
                    }
                    Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                WyslijKomunikat(Napisy.Napis("Błąd odbioru z kasy") + " " + PortRS.PortName + " " + ex.Message, 3);
            }
            return Wynik.ToArray();
        }
        #endregion

        #region TCP
        private bool PolaczZKasa()
        {
            if (m_tcpClient != null && m_tcpClient.Connected && m_StrumienTCP != null)
                return true;
            Rozlacz();
            try
            {
                IAsyncResult Laczenie = m_tcpClient.BeginConnect(AdresIP, Port, null, null);
                if (!Laczenie.AsyncWaitHandle.WaitOne(CZASPOLACZENIATCP))
                {
                    Rozlacz();
                    WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą") + " " + AdresIP + ":" + Port.ToString(), 3);
                    return false;
                }
                m_tcpClient.EndConnect(Laczenie);
                m_tcpClient.NoDelay = true;
                m_StrumienTCP = m_tcpClient.GetStream();
                return true;
            }
            catch (Exception ex)
            {
                Rozlacz();
                WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą") + " " + AdresIP + ":" + Port.ToString() + " " + ex.Message, 3);
                return false;
            }
        }

        /// <summary>
        /// Wysyła bajty do kasy pod AdresIP:Port (łączy, gdy nie ma połączenia)
        /// </summary>
        protected bool WyslijKomunikatTCP(byte[] Dane)
        {
            if (!PolaczZKasa())
                return false;
            try
            {
                m_StrumienTCP.Write(Dane, 0, Dane.Length);
                m_StrumienTCP.Flush();
                return true;
            }
            catch (Exception ex)
            {
                Rozlacz();
                WyslijKomunikat(Napisy.Napis("Błąd wysyłania do kasy") + " " + AdresIP + " " + ex.Message, 3);
                return false;
            }
        }

        /// <summary>
        /// Odpowiedź kasy po TCP: czeka do p_iCzasOczekiwania ms (0 - DomyslnyCzasOczekiwaniaTCP), potem czyta,
        /// dopóki kolejne części przychodzą w odstępach do MozliwaPrzerwaWTransmisjiTCPMilisekund
        /// </summary>
        protected byte[] OdczytajOdpowiedzTCP(int p_iCzasOczekiwania)
        {
            List<byte> Wynik = new List<byte>();
            if (m_StrumienTCP == null)
                return Wynik.ToArray();
            try
            {
                Socket Gniazdo = m_tcpClient.Client;
                DateTime Koniec = DateTime.Now.AddMilliseconds(p_iCzasOczekiwania > 0 ? p_iCzasOczekiwania : DomyslnyCzasOczekiwaniaTCP);
                while (DateTime.Now < Koniec)
                {
                    if (Gniazdo.Available > 0)
                    {
                        byte[] Bufor = new byte[Gniazdo.Available];
                        int Odczytane = m_StrumienTCP.Read(Bufor, 0, Bufor.Length);
                        Wynik.AddRange(Bufor.Take(Odczytane));
                        if (WartoscZnakuKoncaWiersza >= 0 && Wynik[Wynik.Count - 1] == WartoscZnakuKoncaWiersza)
                            break;
                        Koniec = DateTime.Now.AddMilliseconds(MozliwaPrzerwaWTransmisjiTCPMilisekund);
                        continue;
                    }
                    if (Gniazdo.Poll(0, SelectMode.SelectRead) && Gniazdo.Available == 0)
                    {
                        //kasa zamknęła połączenie
                        Rozlacz();
                        break;
                    }
                    Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                Rozlacz();
                WyslijKomunikat(Napisy.Napis("Błąd odbioru z kasy") + " " + AdresIP + " " + ex.Message, 3);
            }
            return Wynik.ToArray();
        }

        /// <summary>
        /// Zamyka połączenie TCP z kasą
        /// </summary>
        protected void Rozlacz()
        {
            try
            {
                if (m_StrumienTCP != null) m_StrumienTCP.Close();
                if (m_tcpClient != null) m_tcpClient.Close();
            }
            catch (Exception)
            {
            }
            m_StrumienTCP = null;
            m_tcpClient = new TcpClient();
        }
        #endregion
    }
}
