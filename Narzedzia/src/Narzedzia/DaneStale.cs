/*
 * Holds application-wide constants and lazily computed settings: display strings for the program,
 * producer and dealers, control characters used to build device protocol frames, the decimal
 * separator, screen scaling factors and lists of report names. Several properties read semaphore
 * values through Semafory._WartoscSemafora or forward to Kontrolki fields, so their results can
 * change at run time. The program version and the POS font size are cached in private static
 * fields after they are first worked out. Version strings come from the product version of
 * Aplikacja.dll in the startup folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Kontrolki;

namespace Narzedzia
{
    public static partial class DaneStale
    {
        /// <summary>
        /// Color.Empty.ToArgb() is 0, which marks a colour that was never set.
        /// </summary>
        public static int PustyKolor = Color.Empty.ToArgb();
        /// <summary>
        /// Both this property and the next are backed by ParametryKontrolek, so the controls
        /// library and this class read and write the same value.
        /// </summary>
        public static Kontrolki.EnumRodzajAplikacji RodzajAplikacji
        {
            get { return ParametryKontrolek._RodzajAplikacji; }
            set { ParametryKontrolek._RodzajAplikacji = value; }
        }

        public static Kontrolki.EnumRodzajAplikacji RodzajAplikacjiPoPrzelaczeniu
        {
            get { return ParametryKontrolek._RodzajAplikacjiPoPrzelaczeniu; }
            set { ParametryKontrolek._RodzajAplikacjiPoPrzelaczeniu = value; }
        }

        public static string NazwaProgramu = "ZALTAREN System";
		public static string NazwaProgramuPOS = "ZALTAREN POS";
		public static string NazwaProgramuAngielska = "ZALTAREN System";
		public static string OpisProducenta = "Producent: ZALTAREN sp. z o.o., 00-000 Przykładowo, ul. Przykładowa 1, tel. 00 000 00 00";
        public static string OpisProducentaAngielski1 = "Producer: ZALTAREN sp. z o.o. ";
        public static string OpisProducentaAngielski2 = "00-000 Przykladowo, ul. Przykladowa 1, tel. 00 000 00 00";
        public static string OpisDealeraJordania1 = "Cynorel Jordan Example District,";
        public static string OpisDealeraJordania2 = "Example Street, Villa NO.1 ";
        public static string OpisDealeraJordania3 = "Tel +000000000000; Fax +00000000000";
        public static string OpisDealeraArabia1 = "Cynorel Saudi Arabia Example District, ";
        public static string OpisDealeraArabia2 = "Example Street, Example Building 1, office 100 ";
        public static string OpisDealeraArabia3 = "Tel  +000000000000; Fax +00000000000";
        public static string StronaWWWArabska = "www.dealer.example";
        public static string Rejestr = @"Software\ZALTAREN\";
        
        public static string NazwaPlikuLoguPelnegoDrukarkiFiskalnej = "PelnyLogFiskalny.txt";
        /// <summary>
        /// The Personal special folder is the current user's documents folder.
        /// </summary>
        public static string DomyslnaSciezkaDoPlikow = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        public static string WersjaProgramu
        {
            get
            {
                if (m_strWersja.Length == 0)
                {
                    try
                    {
                        string strWersja = string.Empty;
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, "Aplikacja.dll"));
                        string[] strProductVersion = fvi.ProductVersion.Split(new char[] { '.' });
                        strWersja = string.Empty;
                        for (int i = 0; i < strProductVersion.Length; i++)
                            strWersja += (i == 0 ? "" : ".") + Convert.ToString(Convert.ToInt32(strProductVersion[i])).Trim();
                        m_strWersja = "20" + strWersja;
                    }
                    catch
                    {
                        return "0.0.0.0";
                    }
                }
                return m_strWersja;
            }
        }
        /// <summary>
        /// Zwraca wersję programu w postaci do prezentacji, np. 2021{Comp.id 40.317.1029}.
        /// </summary>
        public static string WersjaProgramuDoPrezentacji
        {
            get
            {
				string[] strTab = WersjaProgramu.Split(new char[] { '.' });

				string strWersja = strTab[0] + "{Comp.id ";
				for (int i = 1; i < strTab.Length; i++)
					strWersja += (i == 1 ? "" : ".") + strTab[i];
				strWersja += "}";
				return strWersja;
            }
        }

		/// <summary>
		/// Zwraca wersję zredukowaną do dwóch pierwszych członów.
		/// </summary>
		public static string WersjaProgramuKrotka
		{
			get
			{
				string[] strTab = WersjaProgramu.Split(new char[] { '.' });
				return strTab[0] + "." + strTab[1];
			}
		}
		public static char Separator = '|';
        //typy danych parametrów komend drukarek fiskalnych (DSKomenda.Parametry.TypDanych)
        public const byte Napis = 1;
        public const byte LiczbaCalkowita = 2;
        public const byte LiczbaLogiczna = 3;
        public const byte Data = 4;
        /// <summary>
        /// These are ASCII control characters named after their standard codes, except that ENTER
        /// is a carriage return and FE is the character U+00FE.
        /// </summary>
        public static char ENTER = '\r';
        public static char ESC = '\u001B';
        public static char NUL = '\0';
        public static char SOH = '\u0001';
        public static char STX = '\u0002';
        public static char ETX = '\u0003';
        public static char EOT = '\u0004';
        public static char ENQ = '\u0005';
        public static char ACK = '\u0006';
        public static char BEL = '\u0007';
        public static char BS = '\u0008';
        public static char TAB = '\t';
        public static char LF = '\n';
        public static char VT = '\u000B';
        public static char FF = '\u000C';
        public static char SO = '\u000E';
        public static char SI = '\u000F';
        public static char DLE = '\u0010';
        public static char DC1 = '\u0011';
        public static char DC2 = '\u0012';
        public static char DC3 = '\u0013';
        public static char DC4 = '\u0014';
        public static char NAK = '\u0015';
        public static char SYN = '\u0016';
        public static char ETB = '\u0017';
        public static char CAN = '\u0018';
        public static char EM = '\u0019';
        public static char SUB = '\u001A';
        public static char FS = '\u001C';
        public static char GS = '\u001D';
        public static char RS = '\u001E';
        public static char US = '\u001F';
        public static char FE = '\u00FE';
        /// <summary>
        /// The separator is captured once, when the type is initialised, so a later culture change
        /// is not seen. KalkulatorCiagu and DBF use its first character as the decimal point.
        /// </summary>
        public static string KROPKA = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

		/// <summary>
		/// This filter expression keeps only rows where all six TOR_Czy flag columns equal 0.
		/// </summary>
		public static string TOR_FiltrDlaPosLite = @"TOR_CzyZRezerwacji = 0 and TOR_CzyZDostawa = 0 and TOR_CzyNaKarte = 0 and TOR_CzyWymagaWskazaniaKontrahenta = 0 and TOR_CzyWymagaWskazaniaStolika = 0 and TOR_CzyGrupowy = 0";

		/// <summary>
		/// Zwraca false, jeżeli ustawiony jest semafor "UkryjDataStore".
		/// </summary>
		public static bool _DataStoreZestawieniaSprzedazy
		{
			get
			{
				// Any value other than exactly "1" returns true.
				if (Narzedzia.Semafory._WartoscSemafora("UkryjDataStore") == "1")
					return false;
				else return true;
			}
		}

		private static string m_strWersja = string.Empty;
		
		public static DateTime DataUpgrade = DateTime.Parse("2021.04.30");

		public static string NazwaPlikuSemaforaSchowanieRaportowStandard = Path.Combine(Application.StartupPath, @"HideStandard.sem");

		/// <summary>
		/// 0 means not read yet, -1 means read but invalid, and any other value is a size strictly
		/// between 7 and 14.
		/// </summary>
		private static float fCzcionkaPOS = 0;
		
		/// <summary>
		/// Metoda zwraca czcionkę o wielkości z semafora "CzcionkiPOS", jeżeli jest brak to zwraca domyślną czcionke.
		/// </summary>
		public static Font CzcionkaNaKlawiszachPOS
		{
			get
			{
				float fDomyslnaWielkosc = 8.25F;
				// DlugoscPrzekatnej defaults to 20, so the larger default of 9.95 applies only
				// once something sets it below 9.
				if (DlugoscPrzekatnej < 9)
					fDomyslnaWielkosc = 9.95F;

				if (fCzcionkaPOS == 0)
				{
					try
					{
						// A comma is turned into a dot and the text is parsed with the invariant
						// culture, so "10,5" and "10.5" both give 10.5. A parse failure or a value
						// outside 7–14 stores -1, and the semaphore is not read again after that.
						fCzcionkaPOS = float.Parse(Semafory._WartoscSemafora("CzcionkiPOS").Replace(',', '.'), CultureInfo.InvariantCulture.NumberFormat);
						if (fCzcionkaPOS > 7 && fCzcionkaPOS < 14)
						{ }
						else
						{
							fCzcionkaPOS = -1;
						}
					}
					catch { fCzcionkaPOS = -1; }
				}
				if (fCzcionkaPOS > 7 && fCzcionkaPOS < 14)
				{
					fDomyslnaWielkosc = fCzcionkaPOS;
				}
				// Each get creates a new Font instance.
				return new Font("Microsoft Sans Serif", fDomyslnaWielkosc, FontStyle.Bold);
			}
		}
		
		private static bool m_bCzyWersjaLite = false;
		
		/// <summary>
		/// The flag is on when the setter stored true or when the "WersjaLite" semaphore equals
		/// "1"; setting false does not override the semaphore.
		/// </summary>
		public static bool _CzyWersjaLite
		{
			get
			{
				if (m_bCzyWersjaLite == true)
					return true;

				if (Narzedzia.Semafory._WartoscSemafora("WersjaLite") == "1")
					return true;

				return m_bCzyWersjaLite;
			}
			set
			{
				m_bCzyWersjaLite = value;
			}
		}

        public static byte IloscCyfrDziesietnychDlaKwot { get { return Kontrolki.StaleKontrolek.IloscCyfrDziesietnychDlaKwot; } }

        /// <summary>
        /// These are ratios of the primary monitor size to a 1024×768 reference, computed once at
        /// type initialisation; for example, 1920×1080 gives 1.875 for width and 1.40625 for
        /// height.
        /// </summary>
        public static float WspolczynnikWysokosci = SystemInformation.PrimaryMonitorSize.Height / 768f;
        public static float WspolczynnikSzerokosci = SystemInformation.PrimaryMonitorSize.Width / 1024f;
        /// <summary>
        /// This is a nominal screen diagonal; here only the font size check in
        /// CzcionkaNaKlawiszachPOS reads it.
        /// </summary>
        public static double DlugoscPrzekatnej = 20f;
		/// <summary>
		/// Each get builds a new list, so a caller can change its copy without affecting later
		/// reads.
		/// </summary>
		public static List<string> NipyktorychNieDopisujemy
		{
			get { return new List<string>() { "6793076313" }; }
		}
		/// <summary>
		/// Lists report names; like the list above, a new list is returned on each get.
		/// </summary>
		public static List<string> RaportyZDopisanymNipem
		{
			get
			{
				return new List<string>()
				{
				"DokumentFKS",
				"DokumentFKSZal",
				"DokumentFVS",
				"DokumentFVSKoncowa",
				"DokumentFVSMarza",
				"DokumentFVSProforma",
				"DokumentFVSWewnetrzna",
				"DokumentFVSZaliczkowa",
				"DokumentFVSZaliczkowa",
				"DokumentPI",
				"DokumentPIOferta",
				"DokumentWZ",
				"FakturaVATKosztowa",
				"fnRaportRezerwacjiSzczegolowy",
				"fnRejestrVATPOS",
				"fnZestawienieGosciHotelowych",
				"fnZestawienieSprzedazySkrocone",
				"RaportDokumentowMagazynowych",
				"RaportDziennikPracySystemu",
				"RaportHistorii",
				"RaportRejestrFakturVAT",
				"RaportRezerwacji",
				"RaportSprzedazyPelny",
				"RaportSprzedazyPorownawczy",
				"RaportSprzedazySklepowy",
				"RaportStanowMagazynowych",
				"RaportWplywowHotelowych",
				"RaportWplywowHotelowychZRezerwacjami",
				"RaportWplywowNaZasoby",
				"Rozrachunki"
				};
			}
		}
    }
}
