using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using Narzedzia;
using Zestawienia;
using Zestawienia.DataSety;
using Kontrolki;
using Licencja;

namespace DanePobrane
{
	public static partial class DanePobraneKlasa
	{
        #region Deklaracje zmiennych
        #region Zmienne w wersji HOLIDAY-CENTER

        /// <summary>
        /// Static and shared by all callers. It starts empty and stays empty unless something fills
        /// it.
        /// </summary>
        public static SortedList<int, string> KodyNexu = new SortedList<int, string>();
        /// <summary>
        /// Empty until set, so code that builds a connection from these three fields should expect
        /// empty strings.
        /// </summary>
        public static string SerwerNexu = string.Empty;
        public static string UserNexu = string.Empty;
        /// <summary>
        /// Kept in a public static string, so any code in the process can read it.
        /// </summary>
        public static string HasloNexu = string.Empty;

        /// <summary>
        /// Byte flag starting at 0. It is private, so only members of this class change it.
        /// </summary>
        private static byte m_CzyMamyAutoryzacjeHoliday = 0;

        #endregion

        
        /// <summary>
        /// Starts null, so readers must check for null before use.
        /// </summary>
        private static DataSet m_KPW = null;
        /// <summary>
        /// Starts null, so readers must check for null before use.
        /// </summary>
        private static DataSet m_KJP = null;

        /// <summary>
        /// Lista pulpitów pozycjonowania, które w systemie zostały zdefiniowane
        /// </summary>
        public static List<int> ListaZdefiniowanychPulpitow = new List<int>();

        /// <summary>
        /// Lista zalogowanych operatorów, którzy są w trybie pracy
        /// </summary>
        public static List<int> ListaOperatorowZameldowanychDoPracy = new List<int>();

        /// <summary>
        /// Lock dla procedury blokującej dalszy dostęp do grupy promocji cenowych. Gdy bieżący dostęp zakończy pobieranie.
        /// </summary>
        public static string LockDlaPromocjiCenowych = string.Empty;
        /// <summary>
        /// Data z kiedy sa wczytane dane o promocjach cenowych
        /// </summary>
        public static DateTime DataPobraniaPromocjiCenowych = DateTime.MinValue;

        /// <summary>
        /// Statyczna sortedlist z promocjami cenowymi
        /// </summary>
        public static SortedList<int, List<PromocjaCenowaKlasa>> PromocjeCenoweLista = new SortedList<int, List<PromocjaCenowaKlasa>>();

        /// <summary>
        /// Lista parametrow dodatkowych
        /// </summary>
        public static SortedList<int, long> ListaParametrowDodatkowych = new SortedList<int, long>();

        /// <summary>
        /// Atrybut określający czy mamy chować okno logowania - DO automatycznego logowania.
        /// </summary>
        public static bool CzyMamChowacOknoLogowania = true;

        /// <summary>
        /// Zmienna służąca do przydzielania ID punktu fiskalnego pisującego straty.
        /// </summary>
        public static int FPLIDPisujacaStraty = 0;

        /// <summary>
        /// Sposoby autoryzacji przypisane do TOR
        /// </summary>
        public static SortedList<int, byte> SposobyAutoryzacjiPrzypisaneDoTOR = new SortedList<int, byte>();

        /// <summary>
        /// Sortedlista kodujaca powiązania między funkckami Poz7, a Nową Funkcją Pos
        /// </summary>
        public static SortedList<int, int> PowiazanieNowychFunkcjiPosZeStarymi = new SortedList<int, int>();

        /// <summary>
        /// Lista trzyma informację o powiadomieniach, które powstały i muszą zostać wysłane do Chef'a
        /// </summary>
        public static List<PowiadomienieChef> TekstyPowiadomienCHEF = new List<PowiadomienieChef>();

        /// <summary>
        /// Służy do przekazania informacji o limicie
        /// </summary>
        public static PrzekazanieInformacjiOLimicie InfoOLimicie = new PrzekazanieInformacjiOLimicie();

        /// <summary>
        /// Obrazek z logo firmy
        /// </summary>
        public static Obrazek ObrazekZLogoFirmy = null;

        /// <summary>
        /// Lista telefonów z centrali asterisk, telefonów dzwoniących
        /// </summary>
        public static List<string> ListaTelefonowDzowniacych = new List<string>();

        /// <summary>
        /// Lista telefonów z centrali asterisk, telefonów odbieranych
        /// </summary>
        public static List<string> ListaTelefonowOdebranych = new List<string>();

        /// <summary>
        /// Lista rodzajów pobytu, które zwiazane z innym lokalem
        /// </summary>
        public static List<int> RodzajePobytuZwiazaneZLokalem = new List<int>();
        /// <summary>
        /// Słownik zawiera listę kolorów, które są zdefiniowane dla grafiku
        /// </summary>
        public static SortedList<string, Color> ListaKolorowGrafika = new SortedList<string, Color>();

        /// <summary>
        /// Lista redeferniowana z WEB-u (filtr Rodzaj Pokoju)
        /// </summary>
        public static DSProsteWyswietlanieCombo ListaRPH = new DSProsteWyswietlanieCombo();

        /// <summary>
        /// RZR rezerwacje.źrodła
        /// </summary>
        public static DSProsteWyswietlanieCombo ListaRZR_RezerwacjeZrodla = new DSProsteWyswietlanieCombo();

        /// <summary>
        /// RKA rezerwacje.kanały
        /// </summary>
        public static DSProsteWyswietlanieCombo ListaRKA_RezerwacjeKanaly = new DSProsteWyswietlanieCombo();

        /// <summary>
        /// Segmenty rynku
        /// </summary>
        public static DSProsteWyswietlanieCombo ListaRSG_RezerwacjeSegmenty = new DSProsteWyswietlanieCombo();

        /// <summary>
        /// Statusy rezerwacji
        /// </summary>
        public static DSProsteWyswietlanieCombo ListaRST_RezerwacjeStatusy = new DSProsteWyswietlanieCombo();

        /// <summary>
        /// Atrybut określający czy mamy działać w Systemie z Zamówieniami Indywidualnymi Ciepłymi
        /// </summary>
        public static bool _CzyZywienieIndywidualne = true;

        /// <summary>
        /// Atrybut informujący czy Gastronomia jest w trakcie zamyakania. Nie można tworzyć nowych dokumnetów od razu wtedy.
        /// </summary>
        public static bool _CzyGastronomiaZamknieta = true;

        /// <summary>
        /// Atrybut informujący, czy mamy zapisane w POS-ie jakieś kasy ECR
        /// </summary>
        public static bool _CzySaKasyECR = false;

        /// <summary>
        /// Atrybut informujący czy Fiskalna mamy komponent zdalny
        /// </summary>
        public static bool _CzySaKasyZdalne = false;

        /// <summary>
        /// Atrybut informujacy, czy mamy działać w ramach sieci lokali - MRE
        /// </summary>
        public static bool _CzySiecLokali = true;

        /// <summary>
        /// Atrybut informujący, czy mamy działać z centralą. 
        /// </summary>
        public static bool _CzyLokalCentralny = false;

        /// <summary>
        /// Atrybut określający czy jesteśmy w wersji holiday, którą działamy na innych obiektach hotelowych w sieci.
        /// </summary>
        public static bool _CzyDzialanieNaInnychObiektachHotelowych = false;

        /// <summary>
        /// Atrubyt służący do określania czy ilość wydruków rachunków jest zależna od TORa
        /// </summary>
        public static bool _CzyIloscWydrukowRachunkowZaleznaOdTOR = false;

        /// <summary>
        /// Lista innych obiektów sieci, które mogą się fakturować gdy mamy HOLIDAY
        /// </summary>
        public static DSProsteWyswietlanieCombo ListaInnychObiektowHotelowych = new DSProsteWyswietlanieCombo();

        /// <summary>
        /// Atrybut służący do określania czy mamy pokazywać Gospodarkę Magazynową.
        /// </summary>
        public static bool _CzyPokazywacGospodarkeMagazynowa = false;

        /// <summary>
        /// Atrybut służący do określania domyślnego układu sali
        /// </summary>
        public static int _DomyslnyUkladSali = 0;

        /// <summary>
        /// Atrybut służący do określania bieżącego numeru sali
        /// </summary>
        public static int _NumerSali = 0;

        /// <summary>
        /// Holds the database version as text. The value shown is kept until the version check sets
        /// it, and m_bCzyByloSprawdzanieWersji records whether that check has run. Text comparisons
        /// only order versions correctly while every value keeps the same width.
        /// </summary>
        public static string _WersjaBazy = "00000000";

        /// <summary>
        /// Atrybut określający czy była sprawdzana wersja systemowa bazy danych
        /// </summary>
        private static bool m_bCzyByloSprawdzanieWersji = false;

        /// <summary>
        /// Atrybut określający czy to pierwszy raz, gdy otwieramy ten moduł
        /// </summary>
        private static bool m_bCzyPierwszyRaz = true;
        
        /// <summary>
        /// Lista nazw stolików przypisana z numerem stolika (klucz)
        /// </summary>
        public static SortedList<int, string> ListaNazwStolikow = new SortedList<int, string>();

        /// <summary>
        /// Dzieki temu obiektowi mamy dostęp do połączenia z Centralą
        /// </summary>
        private static PolaczenieZS4HCentrum ObiektLaczeniaZCentrum = new PolaczenieZS4HCentrum();

        #region Zmienne prywatne

        /// <summary>
        /// Keyed by the same string as m_dicSlownikDS, so the two dictionaries must be kept in
        /// step: each cached DataSet there should have its read time here. Dictionary rejects a
        /// null key and throws on Add with a key already present, so updates should go through the
        /// indexer.
        /// </summary>
        private static Dictionary<string, DateTime> m_dicSlownikDatyOdczytuDS = new Dictionary<string, DateTime>();

        /// <summary>
        /// Static and shared by every form, so entries outlive the form that loaded them. Reads and
        /// writes that touch the database are meant to be taken under m_lock.
        /// </summary>
        private static Dictionary<string, DataSet> m_dicSlownikDS = new Dictionary<string, DataSet>();

        /// <summary>
        /// Company data for invoices, keyed by an int. The string arrays are stored as they are, so
        /// a caller that changes an element changes what every later caller sees.
        /// </summary>
        private static Dictionary<int, string[]> m_dicDaneFirmyDoFaktury = new Dictionary<int, string[]>();

        /// <summary>
        /// trzyma informacje o zdefiniowanych, dodatkowych stawkach VAT
        /// </summary>
        private static SortedList<short, DSVAT> ListaStawekVATDlaInnychPanstw = new SortedList<short, DSVAT>();

        /// <summary>
        /// data dla której pobieramy dane odpowiedniej tabeli pos'a - używane w funkcji GetDzialDataSet
        /// </summary>
        private static DateTime m_dtUstawionaDataOdczytuTabeli = DateTime.MinValue;

        /// <summary>
        /// zmienna blokująca wspólny dostęp do DB
        /// </summary>
        private static object m_lock = new object();

        /// <summary>
        /// Created once, when the class is first used, and shared by every loading routine here. A
        /// failure while creating it surfaces as a type initialization error on the first access to
        /// any member of this class.
        /// </summary>
        private static Logowanie m_logBiezacy = new Logowanie(Katalogi.DebugLog);

        /// <summary>
        /// Short, matching the key type of ListaStawekVATDlaInnychPanstw. It stays 0 until
        /// something sets it, so lookups made before then use key 0.
        /// </summary>
        private static short m_sDomyslnePanstow = 0;

        /// <summary>
        /// obiekt połączenia 
        /// </summary>
        private static SqlPolaczenie m_polaczenie = new SqlPolaczenie();

        /// <summary>
        /// Lista kolorów
        /// </summary>
        public static DSCechy ListaKolorow = new DSCechy();

        /// <summary>
        /// Lista rozmiarów
        /// </summary>
        public static DSCechy ListaRozmiarow = new DSCechy();

        /// <summary>
        /// Dataset przechowuje dane pobrane z bazy danych odnośnie struktury systemowej
        /// </summary>
        public static DataSet ObiektyNowegoPosa = new DataSet();

        /// <summary>
        /// Dataset przechowuje dane pobrane z bazy danych odnośnie funkcji posowych i przyporządkowania ich do obiektów
        /// </summary>
        public static DataSet FunkcjeNowegoPosa = new DataSet();

        /// <summary>
        /// Przechowuje informacje odnośnie opisu stornta - wybranego wcześniej przez operatora.
        /// </summary>
        public static DataSet OpisyStorn = new DataSet();

        /// <summary>
        /// Zawiera informację o tym, które raporty są w menu raportów.
        /// </summary>
        public static DSListaRaportowDevEx RaportyPobraneDevEx = new DSListaRaportowDevEx();

        /// <summary>
        /// Przechowuje informację o jednostkach miary kgmh. Sortedlist<kod liczbowy, opis jednostki>
        /// </summary>
        private static SortedList<string, string> m_JednostkiMiaryTORVADOR = null;
        
        #endregion

        #region Zmienne publiczne

        /// <summary>
        /// Obiekt przechowujący informacje na temat wszystkich możliwych rodzajów pobytów
        /// </summary>
        public static DSRodzajePobytu RodzajePobytu = new DSRodzajePobytu();

        /// <summary>
        /// Zmienna przechowuje aktualizowany DataSet zawierający wszystkie przyczyny pobytu
        /// </summary>
        public static DataSet PrzyczynyPobytu = new DataSet();

        /// <summary>
        /// Obiekt przechowujący najnowszą licencję - ściąganą tylko raz podczas uruchamiania systemu
        /// </summary>
        public static PelnaLicencja PobranaLicencja = new PelnaLicencja();

        /// <summary>
        /// Obiekt symulujacycy że stary program się nie połączył z serwem i na dzień dobry zrobił podstawowa licencję.
        /// </summary>
        public static PelnaLicencja OryginalnaPobranaLicencja = new PelnaLicencja();

        /// <summary>
        /// These flags all start false, so a mode stays off unless startup code turns it on.
        /// </summary>
        public static bool CzyChowanieNapisowDlaMuchy = false;
        /// <summary>
        /// Starts false, so the standard mode stays in effect unless this is set at startup.
        /// </summary>
        public static bool CzyAmberPOS = false;
        /// <summary>
        /// Starts false, so remote logon stays off unless it is enabled.
        /// </summary>
        public static bool CzyZdalneLogowanie = false;
        /// <summary>
        /// Starts false, so sale timing stays in its default unit unless this is switched on.
        /// </summary>
        public static bool CzySprzedazWSekundach = false;
        /// <summary>
        /// Starts false, so seat counts on tables stay visible until this is set.
        /// </summary>
        public static bool CzyUkrywacIloscMiejscNaStolikach = false;
        /// <summary>
        /// Starts false, so balances are hidden until it is switched on.
        /// </summary>
        public static bool ShowContractorBalance = false;
        /// <summary>
        /// DateTime.MinValue means no date has been fixed yet. Compare against it before treating
        /// the value as a real expiry date.
        /// </summary>
        public static DateTime UstalonyTerminWaznosci = DateTime.MinValue;

        /// <summary>
        /// The unit is seconds. It starts at 0 until configured, so code that uses it should decide
        /// what 0 means before starting a timer.
        /// </summary>
        public static int CzasWylogowaniaRecepcjonistyWSekundach = 0;
        /// <summary>
        /// Null until assigned. Image holds unmanaged resources, so replacing it leaves the old
        /// image to be disposed by whoever owns it.
        /// </summary>
        public static Image ObrazekNaPierwszymEkranie = null;

        /// <summary>
        /// Empty string until the default currency is loaded, so formatting code should tolerate an
        /// empty symbol.
        /// </summary>
        public static string m_WalutaDomyslnaSkrot = string.Empty;

        /// <summary>
        /// Empty until set. Displaying it before then shows nothing.
        /// </summary>
        public static string NapisDlaTORVADOR = string.Empty;

        /// <summary>
        /// Starts false, so the bill is not shown on a second screen unless startup code enables
        /// it.
        /// </summary>
        public static bool CzyRachunekNaDrugimEkranieWWersjiAmber = false;

        /// <summary>
        /// Dane firmy lokali - nie pobieramy każdorazowo z bazy - string[] znajduje sie: 
        ///  nazwa, 38 miejscowosc, 39ulica, 40numer domu, 41numer mieszkania, 
        ///  43 nip, 44 regon, 42 kod pocztowy, 45 kraina, 46 kontakt, 47 bank, 48 konto, symbol
        /// </summary>
        public static SortedList<int, string[]> DaneLokali = new SortedList<int, string[]>();
        #endregion

        #endregion

        /// <summary>
        /// Delegat metody wykonującej komendy SQL na podanym połączeniu
        /// </summary>
        public delegate DataSet SqlKomendyDelegate(SqlPolaczenie polaczenie);
	}
}
