/*
 * Runs a Windows form that passes requests from other programs to a telephone exchange reached
 * through the native PlatanHotel.dll. A one-second timer makes sure the library is loaded through
 * Startuj. It then picks up each *.ask file in a shared working folder and runs the command on its
 * first line: lock or unlock a phone, set or clear a wake-up call, report a phone's state, or read
 * call records and room statuses. The answer goes to a matching *.ans file through a temporary
 * file and a rename. Library calls go through delegates built from GetProcAddress on the handle in
 * m_dll, so Startuj must succeed first. Call and status records collect as pipe-separated lines in
 * m_strDane, and ZapiszDoLogu logs every step to the on-screen box and a daily file.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace KomunikatorCentrali
{
	public partial class frmKomunikatorCentrali : Form
	{
		#region [BIBLIOTEKA PLATANHOTEL.DLL]

		/// <summary>
		/// Values follow declaration order from 0, so reordering members changes the numbers the
		/// library receives through the features import.
		/// </summary>
		private enum FUN_FEATURE
		{
			nFtOdczytTaryfikacji,        //pobranie listy rozmow
			nFtOdczytBlokad,             //pobranie blokad
			nFtZapisBlokad,   
			nFtOdczytBudzenia,           //pobranie budzen
			nFtZapisBudzenia,
			nFtOdczytDatyCzasu,          //pobranie daty
			nFtZapisDatyCzasu,
			nFtOdczytInformacji,
			nFtOdczytStatusuPokoju,      //pobranie statusu SobParamePokoje
			nFtSkasowanieStatusuPokoju,  //po odbraniu statusu nalezy go skasowac
			nFtSetup,                    //ustawienia DLL
			nFtStatusyPokoi              //pobranie statusw z zakreu pokoi rekurrencyjnych
		}

		/// <summary>
		/// The library's result code: nFunErr is 0 and nFunOK is 1, and each caller in this class
		/// compares against nFunOK to decide success.
		/// </summary>
		private enum FUN_RESULT
		{
			nFunErr, nFunOK /*funkcja zakonczona bledem lub poprawnie*/
		}

		/// <summary>
		/// Values 0 to 4 match the nRodzaj comment in ST_REKBU; UstawBudzik writes BU_TYPE_ONCE (1)
		/// and WylaczBudzik writes BU_TYPE_OFF (0).
		/// </summary>
		enum BU_TYPE  //(PWPobudki)
		{
			BU_TYPE_OFF,      //pobudka nieaktywna
			BU_TYPE_ONCE,     //pobudka jednorazowa
			BU_TYPE_EVERYDAY, //codzienna
			BU_TYPE_EVERYWORK,//w dni robocze
			BU_TYPE_WEEKEND   //w dni wolne
		}

		/// <summary>
		/// Values 0 to 3 are written into ST_REKBL.nBlokada as a byte: Zablokuj writes
		/// BL_TYPE_ONLY_IN (1), Odblokuj writes BL_TYPE_ACTIVE (0), and PodajStan counts any value
		/// above 0 as blocked.
		/// </summary>
		enum BL_TYPE  //blokady
		{
			BL_TYPE_ACTIVE,    //rozmowy przychodzace i wychodzace
			BL_TYPE_ONLY_IN,   //tylko przychodzace
			BL_TYPE_ONLY_IN_LOK,//lokalnie przychodzace
			BL_TYPE_BLOCKADE   //telefon zablokowany lokalnie i z centrali
		}

		/// <summary>
		/// With Pack = 1 and CharSet.Ansi, each char of a ByValArray is marshalled as one byte, so
		/// Size 97 equals 31 + 2 + 2 + 31 + 31. Changing CENINFO_TEXT_SIZE or a field type means
		/// changing Size too.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = 97)]
		[Serializable]
		private struct ST_CENTRALA_INFO
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = CENINFO_TEXT_SIZE)]
			public char[] sNazwa;
			public UInt16 nCLiniiWewn;
			public UInt16 nCLiniiZewn;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = CENINFO_TEXT_SIZE)]
			public char[] sWersjaProg;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = CENINFO_TEXT_SIZE)]
			public char[] sWersjaHard;
		}

		struct ST_DOSDATE  //uzywac funkcji pdt_DecodeDateTime z PDT_DateTimeLib.dll
		{ //bity: 0...4-dzien ; 5..8 -miesiac ; 9...15-rok-r.bazowy
			private Int16 m_nDate;
		}

		struct ST_DOSTIME //uzywac funkcji pdt_DecodeDateTime z PDT_DateTimeLib.dll
		{//bity: 0...4-sekunda ; 5...10 minuta ; 11...15 godzina
			private Int16 m_nTime;
		}

		/// <summary>
		/// Packed layout 5 + 4 + 2 + 21 + 4 + 4 = 40 bytes, matching Size; OdczytajRozmowy
		/// allocates both char arrays at exactly REKTAR_AB_SIZE and REKTAR_NUM_SIZE for every
		/// element before the call.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = 40)]
		[Serializable]
		private struct ST_REKTAR //o rozmowie (PESTRekTar)
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
			public char[] sNumKat;//numer ab
			/// <summary>
			/// Decoded by PodajCzasZaInt; a value of 0 makes OdczytajRozmowy log the record and
			/// skip it.
			/// </summary>
			public UInt32 nDataBegt;//data rozpoczecia (ST_DOSDATE i ST_DOSTIME -> TIMESTAMP Microsoft Access)
			/// <summary>
			/// Decoded by PodajCzasTrwania into seconds, which OdczytajRozmowy adds to the start
			/// time to get the end time.
			/// </summary>
			public UInt16 nTimeTrw;//czas trwania (SSSSSSSSSMMMMMMHHHHH) 
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_NUM_SIZE)]
			public char[] sWybNum;//numer wybrany
			public UInt32 nCountImpl;//ilosc impulsow (bez taryfikacji ma wartosci 0)
			/// <summary>
			/// OdczytajRozmowy divides this by 100 for ZapiszRozmowe, which multiplies it back, so
			/// the value reaches the answer unchanged.
			/// </summary>
			public UInt32 nCostGR;//procent licznika (bez taryfikacji ma wartosci 0)
		}

		/// <summary>
		/// 6 bytes: five number characters, then the state byte, with no padding because of Pack =
		/// 1.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = 6)]
		[Serializable]
		private struct ST_REKBL //opis blokady (PESTRekBla)
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
			public char[] sNumKat;//numer ab
			public Byte nBlokada; //stan blokady parametr odczytywany i zapisywany (0..aktywny 1..tylko w strone centrali 2..tylko lokalnie w strone centrali 3..aktywna blokada)
		}

		/// <summary>
		/// 12 bytes: 5 + 2 + 4 + 1. nData uses the packed date-time layout of PodajIntZaCzas, and
		/// PodajStan treats 0 as no time set.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = 12)]
		[Serializable]
		private struct ST_REKBU //o budzeniu (PWPobudki)
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
			public char[] sNumKat;//numer ab
			public UInt16 nIdentyfikator;
			public UInt32 nData;
			public Byte nRodzaj; //rodzaj budzenia (0..wylaczone 1..jednorazowe 2..codzienne 3..w dni robocze 4..w dni wolne)
		}

		/// <summary>
		/// 7 bytes: 5 + 2. OdczytajRozmowy reads the two lowest bits of nServiceTab as the status
		/// code and passes on the rest.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = 7)]
		[Serializable]
		private struct ST_REKROOM //o statusie pokoju (PESTRekRoom)
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
			public char[] sNumKat;
			public UInt16 nServiceTab; //zestaw statusow (wartosc kolumny PPS_SerwisTab w tabeli Parametry.mdb/TabParamPokoje) 
		}

		
		/// <summary>
		/// Imports bound to the library by name. Info calls centrala_info this way; the other
		/// operations in this class reach the same entry points through the Cdecl delegates below,
		/// built from the handle Startuj loads.
		/// </summary>
		[DllImport("PlatanHotel.dll", EntryPoint = "odczyt_rektar")]
		static extern FUN_RESULT odczyt_rektar([Out] ST_REKTAR[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "odczyt_blokad")]
		static extern FUN_RESULT odczyt_blokad([In, Out] ST_REKBL[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "zapis_blokad")]
		static extern FUN_RESULT zapis_blokad(ST_REKBL[] lpRecTable, UInt16 nCountRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "odczyt_budzenia")]
		static extern FUN_RESULT odczyt_budzenia([In, Out] ST_REKBU[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "zapis_budzenia")]
		static extern FUN_RESULT zapis_budzenia(ST_REKBU[] lpRecTable, UInt16 nCountRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "odczyt_statusu_pokoju")]
		static extern FUN_RESULT odczyt_statusu_pokoju([Out] ST_REKROOM[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "skasowanie_statusu_pokoju")]
		static extern FUN_RESULT skasowanie_statusu_pokoju([Out] ST_REKROOM[] lpRecTable, UInt16 nCountRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "statusy_pokoi")]
		static extern FUN_RESULT statusy_pokoi([Out] ST_REKROOM[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[DllImport("PlatanHotel.dll", EntryPoint = "odczyt_daty")]
		static extern FUN_RESULT odczyt_daty(out UInt32 nDataAndTime);
		[DllImport("PlatanHotel.dll", EntryPoint = "zapis_daty")]
		static extern FUN_RESULT zapis_daty(UInt32 nDataAndTime);
		[DllImport("PlatanHotel.dll", EntryPoint = "centrala_info")]
		static extern FUN_RESULT centrala_info(out ST_CENTRALA_INFO lpCentralaInfo);
		[DllImport("PlatanHotel.dll", EntryPoint = "features")]
		static extern FUN_RESULT features(FUN_FEATURE nFeature);
		[DllImport("PlatanHotel.dll", EntryPoint = "setup")]
		static extern FUN_RESULT setup();

		/// <summary>
		/// Delegate types for Marshal.GetDelegateForFunctionPointer, each matching one exported
		/// entry point with the Cdecl convention; a pointer from GetProcAddress stays usable only
		/// while the module in m_dll is loaded.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_centrala_info([Out] ST_CENTRALA_INFO lpCentralaInfo);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_odczyt_rektar([Out] ST_REKTAR[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_odczyt_blokad([In, Out] ST_REKBL[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_zapis_blokad(ST_REKBL[] lpRecTable, UInt16 nCountRec);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_odczyt_budzenia([In, Out] ST_REKBU[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_zapis_budzenia(ST_REKBU[] lpRecTable, UInt16 nCountRec);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_statusy_pokoi([Out] ST_REKROOM[] lpRecTable, UInt16 nCountRec, out UInt16 pReadRec);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate FUN_RESULT fn_odczyt_daty(out UInt32 nDataAndTime);

		#endregion

		#region [VARIABLES]
		/// <summary>
		/// Until this moment timer1_Tick returns at once; it is set one minute ahead after repeated
		/// failures to load the library.
		/// </summary>
		DateTime m_dtNieProbujDo = DateTime.MinValue;
		/// <summary>
		/// Counts consecutive failed Startuj calls made by the timer; the first success resets it
		/// to 0.
		/// </summary>
		int m_iIloscKolejnychNieudanychProb = 0;
		/// <summary>
		/// Length of the number field in every record struct; when a number is written, only its
		/// first five digits are kept.
		/// </summary>
		const int REKTAR_AB_SIZE = 5;
		/// <summary>
		/// Length of the dialled-number field in ST_REKTAR.
		/// </summary>
		const int REKTAR_NUM_SIZE = 21;
		/// <summary>
		/// The year stored as 0 in the packed date-time values used by PodajCzasZaInt and
		/// PodajIntZaCzas.
		/// </summary>
		const int DOSDATE_BASE_YEAR = 1980;
		/// <summary>
		/// Length of each text field in ST_CENTRALA_INFO.
		/// </summary>
		const int CENINFO_TEXT_SIZE = 31;
		/// <summary>
		/// Code that must be typed in tbKod before the form can be closed by hand; a KONIEC= line
		/// in the ini file replaces it.
		/// </summary>
		string m_strKodZakonczenia = "KONIEC";
		/// <summary>
		/// Code required by the manual call-reading button; a ROZMOWY= line in the ini file
		/// replaces it.
		/// </summary>
		string m_strKodOdczytuRozmow = "ROZMOWY";
		/// <summary>
		/// Collects the R| and S| lines from ZapiszRozmowe and ZapiszZmianeStatusu; the
		/// ODCZYTAJROZMOWY request clears it before reading and appends it to its answer.
		/// </summary>
		string m_strDane = string.Empty;
		/// <summary>
		/// Folder polled for *.ask requests and written with *.ans answers; set in the Load
		/// handler.
		/// </summary>
		string m_strKatalogRoboczy = string.Empty;
		/// <summary>
		/// Full path of the log file, fixed on the first file write, so the date in its name is
		/// that of the first entry for as long as the process runs.
		/// </summary>
		string m_strNazwaPlikuLog = string.Empty;
		/// <summary>
		/// Set by the ZAKONCZ request so that FormClosing skips the code check.
		/// </summary>
		bool m_bZamykajBezwzglednie = false;
		/// <summary>
		/// True while ZapiszDoLogu writes the log file; other calls wait briefly for it and
		/// otherwise skip the file write.
		/// </summary>
		bool m_bSemaforLoguZamkniety = false;
		/// <summary>
		/// Stops timer1_Tick from starting again while a previous tick is still in progress.
		/// </summary>
		bool m_bWewnatrzTimera = false;
		/// <summary>
		/// Number of records asked for in each library read of calls and room statuses; 100 by
		/// default, replaced by the USTAW request.
		/// </summary>
		int m_iWielkoscBufora = 100;
		/// <summary>
		/// Handle from LoadLibrary; IntPtr.Zero means not loaded, and Startuj uses this to decide
		/// whether to load.
		/// </summary>
		IntPtr m_dll = IntPtr.Zero;
		#endregion

		public frmKomunikatorCentrali()
		{
			InitializeComponent();
		}

		#region [THIS]
		/// <summary>
		/// Reads optional codes from KomunikatorCentrali.ini beside the executable, makes sure the
		/// working folder exists and starts the one-second timer. Any failure shows a message and
		/// returns before the timer starts, so no requests are served.
		/// </summary>
		private void frmKomunikatorCentrali_Load(object sender, EventArgs e)
		{
			if (File.Exists(Path.Combine(Application.StartupPath, "KomunikatorCentrali.ini")))
			{
				try
				{
					string[] arrLinie = File.ReadAllLines(Path.Combine(Application.StartupPath, "KomunikatorCentrali.ini"));
					for(int i = 0; i < arrLinie.Length; i++)
					{
						// Spaces are removed and the line is upper-cased, so " rozmowy = abc "
						// becomes ROZMOWY=ABC and the stored code is ABC; later comparisons
						// upper-case both sides.
						string strLinia = arrLinie[i].Replace(" ", "").ToUpper();
						// A line that contains both keys is taken as ROZMOWY only, because that
						// test comes first.
						if (strLinia.Contains("ROZMOWY="))
						{
							m_strKodOdczytuRozmow = strLinia.Replace("ROZMOWY=", "");
						}
						else if (strLinia.Contains("KONIEC="))
						{
							m_strKodZakonczenia = strLinia.Replace("KONIEC=", "");
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show("Load: " + ex.Message);
					return;
				}
			}

			// Requests are exchanged here, under the common application data folder that every
			// user account can reach.
			m_strKatalogRoboczy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "KomunikatorCentrali\\Roboczy");

			if (!Directory.Exists(m_strKatalogRoboczy))
			{
				try
				{
					Directory.CreateDirectory(m_strKatalogRoboczy);
				}
				catch(Exception ex)
				{
					MessageBox.Show("Load: " + ex.Message);
					return;
				}
			}

			timer1.Interval = 1000;
			timer1.Start();
		}

		/// <summary>
		/// Logs, then passes the library handle to FreeLibrary; an exception is only logged.
		/// </summary>
		private void frmKomunikatorCentrali_Leave(object sender, EventArgs e)
		{
			ZapiszDoLogu("Wyladowanie biblioteki");
			try
			{
				FreeLibrary(m_dll);
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("FreeLibrary() error: " + ex.Message);
			}
		}

		/// <summary>
		/// Runs every second: checks the back-off time, makes sure the library is loaded, then
		/// handles in one pass every *.ask file present at that moment.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (m_bWewnatrzTimera) return;
			m_bWewnatrzTimera = true;

			// During the one-minute pause, each tick clears the guard and returns.
			if(DateTime.Now < m_dtNieProbujDo)
			{
				m_bWewnatrzTimera = false;
				return;
			}

			// The eleventh consecutive failure sets the pause. The counter is not reset at that
			// point, so each failure after a pause starts another one-minute pause until a success
			// resets it.
			if(Startuj() == false)
			{
				m_iIloscKolejnychNieudanychProb++;
				if(m_iIloscKolejnychNieudanychProb > 10)
				{
					ZapiszDoLogu("Wstrzymanie prób nawiązania komunikacji na 1 minutę");
					m_dtNieProbujDo = DateTime.Now.AddMinutes(1);
				}
				m_bWewnatrzTimera = false;
				return;
			}

			m_iIloscKolejnychNieudanychProb = 0;

			// GetFiles returns full paths, and Path.Combine with a rooted second argument returns
			// that argument, so the Combine calls on strNazwaPlikuZapytania use the path as found.
			string[] arrAsk = Directory.GetFiles(m_strKatalogRoboczy, "*.ask");
			foreach (string ask in arrAsk)
			{
				string strOdpowiedz = string.Empty;
				string strNazwaPlikuZapytania = ask;
				// The request is claimed by renaming it, so 17.ask becomes 17.ask.tmp and no
				// longer matches the *.ask pattern while it is read.
				string strNazwaPlikuZapytaniaTemp = Path.GetFileName(strNazwaPlikuZapytania) + ".tmp";
				ZapiszDoLogu("Odebrano zapytanie: " + ask);
				try
				{
					string[] arrTrescZapytania = null;
					
					// Up to 51 attempts, 100 ms apart, allow for a file still held open by the
					// program that wrote it. Errors are swallowed until the last attempt, which
					// rethrows into the outer catch.
					for (int i = 50; i >= 0; i--)
					{
						try
						{
							if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytaniaTemp))) File.Delete(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytaniaTemp));
							if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytania)))
							{
								File.Move(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytania), Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytaniaTemp));
								if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytaniaTemp)))
								{
									arrTrescZapytania = File.ReadAllLines(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytaniaTemp));
									File.Delete(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytaniaTemp));
									if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytania))) File.Delete(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuZapytania));
									break;
								}
							}
						}
						catch (Exception ex)
						{
							if(i <= 0)
							{
								throw ex;
							}
						}
						Thread.Sleep(100);
					}

					// An empty file gives an error answer. Otherwise the upper-cased first line
					// selects the command and the next lines are its parameters; an unknown
					// command leaves strOdpowiedz empty, so an empty answer file is written.
					if (arrTrescZapytania.Length == 0)
					{
						strOdpowiedz = "ERROR\r\nPuste zapytanie";
					}
					else
					{
						ZapiszDoLogu("Treść zapytania: " + arrTrescZapytania[0].ToUpper());
						switch (arrTrescZapytania[0].ToUpper())
						{
							case "USTAW":
								if(arrTrescZapytania.Length < 2)
								{
									strOdpowiedz = "ERROR\r\nNIE PODANO PARAMETRU OKREŚLAJĄCEGO WIELKOŚĆ BUFORA";
								}
								else
								{
									int iWielkoscBufora = 0;
									if(Int32.TryParse(arrTrescZapytania[1], out iWielkoscBufora) == false)
									{
										strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT PARAMETRU WIELKOŚĆ BUFORA - DOZWOLONE TYLKO CYFRY";
									}
									else
									{
										m_iWielkoscBufora = iWielkoscBufora;
										strOdpowiedz = Ustaw();
									}
								}
								break;
							// ZAKONCZ: the flag lets FormClosing accept this Close without asking
							// for the code.
							case "ZAKONCZ":
								m_bZamykajBezwzglednie = true;
								this.Close();
								strOdpowiedz = "OK\r\n";
								break;
							// ODCZYTAJROZMOWY: the answer is OK or ERROR followed by every R| and
							// S| line gathered in m_strDane, including lines gathered before a
							// failure part way through.
							case "ODCZYTAJROZMOWY":
								m_strDane = string.Empty;
								if (OdczytajRozmowy() == false) strOdpowiedz = "ERROR\r\n";
								else strOdpowiedz = "OK\r\n";
								strOdpowiedz += m_strDane;
								break;
							case "ZABLOKUJ":
								if (arrTrescZapytania.Length < 2)
								{
									strOdpowiedz = "ERROR\r\nBRAK NUMERU TELEFONU NA KTORYM MA BYC WYKONANA OPERACJA";
								}
								else
								{
									int iTelefon = 0;
									if (Int32.TryParse(arrTrescZapytania[1], out iTelefon) == false)
									{
										strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT NUMERU TELEFONU - DOZWOLONE TYLKO CYFRY";
									}
									else
									{
										if (Zablokuj(iTelefon) == false) strOdpowiedz = "ERROR\r\n";
										else strOdpowiedz = "OK\r\n";
									}
								}
								break;
							case "ODBLOKUJ":
								if (arrTrescZapytania.Length < 2)
								{
									strOdpowiedz = "ERROR\r\nBRAK NUMERU TELEFONU NA KTORYM MA BYC WYKONANA OPERACJA";
								}
								else
								{
									int iTelefon = 0;
									if (Int32.TryParse(arrTrescZapytania[1], out iTelefon) == false)
									{
										strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT NUMERU TELEFONU - DOZWOLONE TYLKO CYFRY";
									}
									else
									{
										if (Odblokuj(iTelefon) == false) strOdpowiedz = "ERROR\r\n";
										else strOdpowiedz = "OK\r\n";
									}
								}
								break;
							// Needs seven lines: command, phone, year, month, day, hour, minute.
							// For example, USTAWBUDZIK, 105, 2024, 3, 15, 7, 30 sets 07:30:00 on
							// day 15 of month 3 for phone 105.
							case "USTAWBUDZIK":
								if (arrTrescZapytania.Length < 7)
								{
									strOdpowiedz = "ERROR\r\nBRAK DANYCH DO WYKONANIA OPERACJI";
								}
								else
								{
									int iTelefon = 0;
									if (Int32.TryParse(arrTrescZapytania[1], out iTelefon) == false)
									{
										strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT NUMERU TELEFONU - DOZWOLONE TYLKO CYFRY";
									}
									else
									{
										int iRok = 0;
										int iMiesiac = 0;
										int iDzien = 0;
										int iGodzina = 0;
										int iMinuta = 0;
										if (Int32.TryParse(arrTrescZapytania[2], out iRok) == false ||
											Int32.TryParse(arrTrescZapytania[3], out iMiesiac) == false ||
											Int32.TryParse(arrTrescZapytania[4], out iDzien) == false ||
											Int32.TryParse(arrTrescZapytania[5], out iGodzina) == false ||
											Int32.TryParse(arrTrescZapytania[6], out iMinuta) == false)
										{
											strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT DANYCH O CZASIE - DOZWOLONE TYLKO CYFRY";
										}
										else
										{
											DateTime dtCzas = DateTime.MinValue;
											try
											{
												// An impossible value such as month 13 throws here;
												// dtCzas stays MinValue, so the error text stands
												// and nothing is sent.
												dtCzas = new DateTime(iRok, iMiesiac, iDzien, iGodzina, iMinuta, 0);
											}
											catch 
											{
												strOdpowiedz = "ERROR\r\nNIEPOPRANA DATA/CZAS";
											}
											
											if(dtCzas > DateTime.MinValue)
											{
												// Any existing wake-up for the phone is cleared
												// first; that result is ignored, and only
												// UstawBudzik decides between OK and ERROR.
												WylaczBudzik(iTelefon);
												if (UstawBudzik(iTelefon, dtCzas) == false) strOdpowiedz = "ERROR\r\n";
												else strOdpowiedz = "OK\r\n";
											}
										}
									}
								}
								break;
							case "WYLACZBUDZIK":
								if (arrTrescZapytania.Length < 2)
								{
									strOdpowiedz = "ERROR\r\nBRAK NUMERU TELEFONU NA KTORYM MA BYC WYKONANA OPERACJA";
								}
								else
								{
									int iTelefon = 0;
									if (Int32.TryParse(arrTrescZapytania[1], out iTelefon) == false)
									{
										strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT NUMERU TELEFONU - DOZWOLONE TYLKO CYFRY";
									}
									else
									{
										if (WylaczBudzik(iTelefon) == false) strOdpowiedz = "ERROR\r\n";
										else strOdpowiedz = "OK\r\n";
									}
								}
								break;
							// PODAJSTAN: the answer is PodajStan's text alone, for example ZABLOK.
							// BUDZENIE 07:30, with no OK or ERROR line.
							case "PODAJSTAN":
								if (arrTrescZapytania.Length < 2)
								{
									strOdpowiedz = "ERROR\r\nBRAK NUMERU TELEFONU NA KTORYM MA BYC WYKONANA OPERACJA";
								}
								else
								{
									int iTelefon = 0;
									if (Int32.TryParse(arrTrescZapytania[1], out iTelefon) == false)
									{
										strOdpowiedz = "ERROR\r\nNIEPOPRANY FORMAT NUMERU TELEFONU - DOZWOLONE TYLKO CYFRY";
									}
									else
									{
										strOdpowiedz = PodajStan(iTelefon);
									}
								}
								break;
						}
					}
				}
				catch (Exception ex)
				{
					// When an exception occurs, any answer text already built is kept between an
					// ERROR line and the exception message.
					strOdpowiedz = "ERROR\r\n" + strOdpowiedz + "\r\n" +  ex.Message;
					ZapiszDoLogu("Problem z odczytaniem zapytania\r\n" + ex.Message);
				}

				// The answer to 17.ask is 17.ans. It is written first as 17.ans.tmp and then
				// renamed, so the .ans name appears only once the text is complete; an older
				// 17.ans is deleted first because the two-argument File.Move does not overwrite.
				string strNazwaPlikuOdpowiedzi = Path.GetFileNameWithoutExtension(strNazwaPlikuZapytania) + ".ans";
				string strNazwaPlikuOdpowiedziTemp = Path.GetFileName(strNazwaPlikuOdpowiedzi) + ".tmp";
				try
				{
					if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedziTemp))) File.Delete(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedziTemp));
					File.WriteAllText(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedziTemp), strOdpowiedz);
					if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedzi))) File.Delete(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedzi));
					File.Move(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedziTemp), Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedzi));
					if (File.Exists(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedziTemp))) File.Delete(Path.Combine(m_strKatalogRoboczy, strNazwaPlikuOdpowiedziTemp));
				}
				catch (Exception ex)
				{
					ZapiszDoLogu("Problem z zapisaniem odpowiedzi\r\n" + ex.Message);
				}
			}
			m_bWewnatrzTimera = false;
		}
		#endregion

		#region [METODY BIBLIOTEKI]
		/// <summary>
		/// Loads the library once and keeps the handle in m_dll, so later calls return true at
		/// once. On load it reads the exchange description, compares clocks and clears old files.
		/// An exception in any of these steps resets m_dll to zero and returns false, so the next
		/// call tries again.
		/// </summary>
		private bool Startuj()
		{
			if (m_dll != IntPtr.Zero)
			{
				return true; 
			}

			ZapiszDoLogu("Zaladowanie biblioteki");
			

			try
			{
				// LoadLibrary returns zero when the module cannot be loaded; CzasCentrali then
				// gets a zero address and GetDelegateForFunctionPointer throws, which lands in the
				// catch below.
				m_dll = LoadLibrary("PlatanHotel.dll");
				string strNazwaCentrali = Info();
				DateTime dtTerazDateTime = DateTime.Now;
				DateTime dtTerazCentrala = CzasCentrali();
				// A gap of more than 180 seconds in either direction is only logged; for example,
				// exchange 10:03:30 against computer 10:00:00 is 210 seconds.
				if(Math.Abs(dtTerazCentrala.Subtract(dtTerazDateTime).TotalSeconds) > 180)
				{
					string strTekst = "Występuje znacząca różnica czasu między komputerem, a centralą.\r\n          "
						+ dtTerazDateTime.ToShortDateString() + " " + dtTerazDateTime.ToLongTimeString() + " <- Czas komputera\r\n          "
						+ dtTerazCentrala.ToShortDateString() + " " + dtTerazCentrala.ToLongTimeString() + " <- Czas centrali\r\n"
						+ "Proszę zsynchronizować zegary.";
					ZapiszDoLogu(strTekst);
				}
				// The description from Info, or ---- if Info failed, is appended to the window
				// title.
				this.Text = this.Text + " --> " + strNazwaCentrali;
			}
			catch (Exception ex)
			{
				m_dll = IntPtr.Zero;
				ZapiszDoLogu("Startuj() error: " + ex.Message);
				return false;
			}

			// Runs only after a successful load. Every file in the working folder created more
			// than ten minutes ago is deleted, whether request, answer or temporary file; a
			// failure is logged and the loop moves on.
			string[] arrPliki = Directory.GetFiles(m_strKatalogRoboczy);
			for (int i = 0; i < arrPliki.Length; i++)
			{
				try
				{
					if (DateTime.Now.Subtract(File.GetCreationTime(arrPliki[i])).TotalMinutes > 10)
					{
						ZapiszDoLogu("Usuwanie pliku:" + arrPliki[i]);
						File.Delete(arrPliki[i]);
					}
				}
				catch
				{
					ZapiszDoLogu("Nie można usunąć pliku:" + arrPliki[i]);
				}
			}
			return true;
		}

		/// <summary>
		/// Joins the three fixed-size text fields of ST_CENTRALA_INFO as name v.program hardware,
		/// for example ABC v.1.2 X. Zero characters are dropped wherever they occur rather than
		/// ending the text, and any failure is logged and returns ---- instead of throwing.
		/// </summary>
		private String Info()
		{
			ZapiszDoLogu("Pobranie informacji o centrali");

			ST_CENTRALA_INFO ci = new ST_CENTRALA_INFO();

			try
			{
				FUN_RESULT r = centrala_info(out ci);
				//---------------------------------------
				if (r != FUN_RESULT.nFunOK)
				{
					throw new Exception("Nie udało się odczytać informacji o centrali");

				}

				string strNazwa = string.Empty;
				for (int i = 0; i < ci.sNazwa.Length; i++)
				{
					if (ci.sNazwa[i] != 0)
					{
						strNazwa += ci.sNazwa[i].ToString();
					}
				}

				string strWersjaProg = string.Empty;
				for (int i = 0; i < ci.sWersjaProg.Length; i++)
				{
					if (ci.sWersjaProg[i] != 0)
					{
						strWersjaProg += ci.sWersjaProg[i].ToString();
					}
				}


				string strWersjaHard = string.Empty;
				for (int i = 0; i < ci.sWersjaHard.Length; i++)
				{
					if (ci.sWersjaHard[i] != 0)
					{
						strWersjaHard += ci.sWersjaHard[i].ToString();
					}
				}
				return strNazwa + " v." + strWersjaProg + " " + strWersjaHard;
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Info() error: " + ex.Message);
			}
			return "----";
		}

		/// <summary>
		/// Calls odczyt_daty through a delegate taken from the loaded module and decodes the result
		/// with PodajCzasZaInt. A failed result throws, which makes Startuj fail and Ustaw return
		/// ----.
		/// </summary>
		private DateTime CzasCentrali()
		{
			UInt32 lTime = 0;

			ZapiszDoLogu("Pobranie czasu z centrali");

			IntPtr myFuncPtr;

			myFuncPtr = GetProcAddress(m_dll, "odczyt_daty");

			fn_odczyt_daty ReadCentralTimeHotel = (fn_odczyt_daty)Marshal.GetDelegateForFunctionPointer(myFuncPtr, typeof(fn_odczyt_daty));

			FUN_RESULT r = ReadCentralTimeHotel(out lTime);

			if (r != FUN_RESULT.nFunOK)
			{
				throw new Exception("Nie udało się odczytać informacji o czasie ustawionym w centrali");
			}
			DateTime dt = PodajCzasZaInt(lTime);

			ZapiszDoLogu("Czas centrali: " + dt.ToShortDateString() + " " + dt.ToShortTimeString());

			return dt;
		}
		/// <summary>
		/// Sprawdza komunikację z centralą i różnicę czasu między komputerem a centralą
		/// </summary>
		private String Ustaw()
		{
			// Repeats the description and clock checks on each USTAW request, with the same
			// 180-second threshold as Startuj, and returns the description plus any clock warning
			// as the answer text.
			ZapiszDoLogu("Init komunikacji");

			try
			{
				String strInfoDoLog = Info();

				ZapiszDoLogu("Komunikacja z centralą: " + strInfoDoLog);

				DateTime dtTerazDateTime = DateTime.Now;
				DateTime dtTerazCentrala = CzasCentrali();
				if (Math.Abs(dtTerazCentrala.Subtract(dtTerazDateTime).TotalSeconds) > 180)
				{
					string strTekst = "Występuje znacząca różnica czasu między komputerem, a centralą.\r\n        "
						+ dtTerazDateTime.ToShortDateString() + " " + dtTerazDateTime.ToLongTimeString() + " <- Czas komputera\r\n        "
						+ dtTerazCentrala.ToShortDateString() + " " + dtTerazCentrala.ToLongTimeString() + " <- Czas centrali\r\n"
						+ "Proszę zsynchronizować zegary.";
					ZapiszDoLogu(strTekst);
					strInfoDoLog = strInfoDoLog + "\r\n" + strTekst;
				}

				return strInfoDoLog;

			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Ustaw() error: " + ex.Message);

			}
			return "----";
		}

		/// <summary>
		/// Zaczytywanie rozmow wykonywanych z terminali hotelowych
		/// </summary>
		/// <returns> true jesli udalo sie pobrac wszystkie rozmowy, false jesli w jakims momencie zaczytywanie zostalo przerwane</returns>
		private bool OdczytajRozmowy()
		{
			// Starts true; a failed library call, an unsaved record or an exception turns it
			// false, while lines already gathered stay in m_strDane.
			bool bRet = true;

				try
				{
					int iPetla = 0;
					bool bPetlaPonowna = true;
					// Each pass asks for up to m_iWielkoscBufora call records, and a pass that
					// fills the buffer exactly triggers another. With a buffer of 100, reads of
					// 100, 100 and 37 records take three passes.
					while(bPetlaPonowna)
					{
						ZapiszDoLogu("Odczyt rozmow >>>");
						bPetlaPonowna = false;
						IntPtr myFuncPtr;

						myFuncPtr = GetProcAddress(m_dll, "odczyt_rektar");

						fn_odczyt_rektar ReadCallLogHotel = (fn_odczyt_rektar)Marshal.GetDelegateForFunctionPointer(myFuncPtr, typeof(fn_odczyt_rektar));

						ST_REKTAR[] lpRecTable;
						// Each element gets its own char arrays of the exact marshalled length
						// before the call.
						lpRecTable = new ST_REKTAR[m_iWielkoscBufora];
						for (int k = 0; k < lpRecTable.Length; k++)
						{
							lpRecTable[k].sNumKat = new char[REKTAR_AB_SIZE];
							lpRecTable[k].sWybNum = new char[REKTAR_NUM_SIZE];
						}

						UInt16 pReadRec = 0;

						//Wysłanie żadania pobrania zawartosci bazy
						FUN_RESULT r = ReadCallLogHotel(lpRecTable, (UInt16)lpRecTable.Length, out pReadRec);

						//Sprawdzenie czy poprawnie przyszła odpowiedz
						if (r != FUN_RESULT.nFunOK)
						{
							// A failed read is logged and sets bRet, but pReadRec is still used
							// below, so any records it reports are processed.
							ZapiszDoLogu("Porazka");
							bRet = false;
						}
						else
						{
							ZapiszDoLogu("Sukces");
						}

						if (pReadRec > 0)
						{
							if(iPetla > 0)
							{
								ZapiszDoLogu(iPetla.ToString() + ". Odczyt uzupełniający zwrócił dane w ilości" + pReadRec.ToString());
							}
							else
							{
								ZapiszDoLogu("Ilość odczytanych rozmów: " + pReadRec.ToString());
							}
						}
						else
						{
							if(iPetla > 0)
							{
								ZapiszDoLogu(iPetla.ToString() + ". Odczyt uzupełniający nie zwrócił danych\r\n" +
									"Zaleca się powiększenie bufora transmisji\r\ni odblokowanie danych o rozmowach do ponownego odczytu\r\nza pomocą programu dostarczonego przez producenta.");
							}
						}
						//Pętla po odczytanych rozmowach
						for (int i = 0; i < pReadRec; i++)
						{
							string strNumerWybierajacy = string.Empty;
							// Zero characters are skipped and the result is trimmed, so a field
							// holding 1, 0, 5 and two zeros gives 105.
							for (int j = 0; j < REKTAR_AB_SIZE; j++)
							{
								if (lpRecTable[i].sNumKat[j] != 0)
								{
									strNumerWybierajacy += lpRecTable[i].sNumKat[j].ToString();
								}
							}
							strNumerWybierajacy = strNumerWybierajacy.Trim();

							string strNumerWybierany = string.Empty;
							for (int j = 0; j < REKTAR_NUM_SIZE; j++)
							{
								if (lpRecTable[i].sWybNum[j] != 0)
								{
									strNumerWybierany += lpRecTable[i].sWybNum[j].ToString();
								}
							}
							strNumerWybierany = strNumerWybierany.Trim();

							UInt32 lDataBegt = lpRecTable[i].nDataBegt;
							UInt16 shTimeTrw = lpRecTable[i].nTimeTrw;

							UInt32 lCountImpl = lpRecTable[i].nCountImpl;
							UInt32 lCostGR = lpRecTable[i].nCostGR;


							

							// A record without a caller, a dialled number or a start time is
							// logged with whatever it has and skipped; this does not change bRet.
							if (strNumerWybierajacy.Length == 0 || strNumerWybierany.Length == 0 || lDataBegt == 0)
							{
								string strTresc2 = "Brak potrzebnej informacji o rozmowie \r\n";
								strTresc2 = strTresc2 + "Numer wybierajacy: " + strNumerWybierajacy + "\r\n";
								strTresc2 = strTresc2 + "Numer wybierany: " + strNumerWybierany + "\r\n";
								strTresc2 = strTresc2 + "Czas rozpoczęcia: " + (lDataBegt <= 0 ? "----" : PodajCzasZaInt(lDataBegt).ToShortDateString() + " " + PodajCzasZaInt(lDataBegt).ToShortTimeString()) + "\r\n";
								strTresc2 = strTresc2 + "Czas trwania: " + PodajCzasTrwania(shTimeTrw).ToString();
								strTresc2 = strTresc2 + "Koszt groszy: " + lCostGR.ToString();
								ZapiszDoLogu(strTresc2);
								continue;
							}
								
							// The end time is the start plus the decoded duration, so start
							// 10:00:00 with 125 seconds gives 10:02:05; the cost is passed as
							// lCostGR / 100, so 1234 becomes 12.34.
							if (ZapiszRozmowe(strNumerWybierany,
								strNumerWybierajacy,
								PodajCzasZaInt(lDataBegt),
								PodajCzasZaInt(lDataBegt).AddSeconds(PodajCzasTrwania(shTimeTrw)),
								(int)lCountImpl,
								((decimal)lCostGR / (decimal)100)) == false)
							{
								string strTresc2 = "Nie udało się zapisać rozmowy do bazy danych \r\n";
								strTresc2 = strTresc2 + "Numer wybierajacy: " + strNumerWybierajacy + "\r\n";
								strTresc2 = strTresc2 + "Numer wybierany: " + strNumerWybierany + "\r\n";
								strTresc2 = strTresc2 + "Czas rozpoczęcia: " + (lDataBegt <= 0 ? "----" : PodajCzasZaInt(lDataBegt).ToShortDateString() + " " + PodajCzasZaInt(lDataBegt).ToShortTimeString()) + "\r\n";
								strTresc2 = strTresc2 + "Czas trwania: " + PodajCzasTrwania(shTimeTrw).ToString();
								ZapiszDoLogu(strTresc2);
								bRet = false;
							}
						} //Koniec pętli po odczytanych rozmowach

						// The only trigger for another pass is pReadRec equal to the buffer
						// length; iPetla counts the extra passes for the log messages above.
						if(pReadRec > 0 && pReadRec == lpRecTable.Length)
						{
							string strTresc2 = "Ilość danych o rozmowach zawartych w centrali\r\nprzekracza zdefiniowaną wielkość bufora.\r\n" +
								"Centrala telefoniczna posiada jeszcze dane do odczytania.\r\nProgram może wykonać próbę ich odczytania\r\nale próba ta może być nieskuteczna.\r\n" +
								"Zaleca się powiększenie bufora transmisji\r\ni odblokowanie danych o rozmowach do ponownego odczytu\r\nza pomocą programu dostarczonego przez producenta.\r\n" +
								"Program wykonać próbę odczytu brakujących danych.";
							ZapiszDoLogu(strTresc2);
							bPetlaPonowna = true;
							iPetla++;
						}
					} // while(bPetlaPonowna)

					#region statusy pokoi
					// Room statuses are read once, after all call passes, into a buffer of the
					// same size.
					ZapiszDoLogu("Odczyt statusow >>>");
						
					ST_REKROOM[] lpRecTableStatusy = new ST_REKROOM[m_iWielkoscBufora];
						for (int k = 0; k < lpRecTableStatusy.Length; k++)
						{
							lpRecTableStatusy[k].sNumKat = new char[REKTAR_AB_SIZE];
						lpRecTableStatusy[k].nServiceTab = 0;
					}
				

					UInt16 pReadRecStatusy = 0;
					IntPtr addrStatusy = GetProcAddress(m_dll, "statusy_pokoi");
					fn_statusy_pokoi ReadServiceTabsHotel = (fn_statusy_pokoi)Marshal.GetDelegateForFunctionPointer(addrStatusy, typeof(fn_statusy_pokoi));

					//Wysłanie żadania pobrania zawartosci bazy
					FUN_RESULT rStatusy = ReadServiceTabsHotel(lpRecTableStatusy, (UInt16)lpRecTableStatusy.Length, out pReadRecStatusy);

					//Sprawdzenie czy poprawnie przyszła odpowiedz
					if (rStatusy != FUN_RESULT.nFunOK)
					{
						ZapiszDoLogu("Porazka");
						bRet = false;
					}
					else
					{
						ZapiszDoLogu("Sukces");
						if (pReadRecStatusy > 0)
						{
							ZapiszDoLogu("Ilość odczytanych statusow: " + pReadRecStatusy);
						}
						for (int i = 0; i < pReadRecStatusy; i++)
						{
							UInt16 nZestawStatusow = lpRecTableStatusy[i].nServiceTab;
							// Records with no bits set are skipped without logging.
							if (nZestawStatusow == 0) continue;

							string numerPokoju = string.Empty;
							for (int j = 0; j < REKTAR_AB_SIZE; j++)
							{
								if (lpRecTableStatusy[i].sNumKat[j] != 0)
								{
									numerPokoju += lpRecTableStatusy[i].sNumKat[j].ToString();
								}
							}
							numerPokoju = numerPokoju.Trim();
							if (numerPokoju.Length == 0)
							{
								ZapiszDoLogu("Brak informacji o numerze wybierającym dla statusu: " + nZestawStatusow);
								continue;
							}

							int status = 0;

							// Tests bit 2, then bit 1, subtracting each bit found, so the last bit
							// found sets the status. For example, 2 gives status 2 with remainder
							// 0, 3 gives status 1 with remainder 0, 6 gives status 2 with
							// remainder 4, and 4 gives status 0 and is logged and skipped.
							if ((lpRecTableStatusy[i].nServiceTab | 2) == lpRecTableStatusy[i].nServiceTab)
							{
								status = 2;
								lpRecTableStatusy[i].nServiceTab -= 2;
							}
							if ((lpRecTableStatusy[i].nServiceTab | 1) == lpRecTableStatusy[i].nServiceTab)
							{
								status = 1;
								lpRecTableStatusy[i].nServiceTab -= 1;
							}

							if(status == 0)
							{
								ZapiszDoLogu("Nieakceptowalna wartość statusu: " + nZestawStatusow); ;
								continue;
							}

							// The record carries no time, so the current time is recorded with the
							// status code and the remaining bits; a false return is only logged.
							if (ZapiszZmianeStatusu(status,
								lpRecTableStatusy[i].nServiceTab,
								numerPokoju,
								DateTime.Now) == false)
							{
								ZapiszDoLogu("Nie udało się zapisać zmiany statusu do bazy danych");
							}

						}
					}
					#endregion
				}
				catch (Exception ex)
				{
					// The stack trace is logged as well; the exception is not passed on.
					ZapiszDoLogu("OdczytajRozmowy() error: " + ex.Message + "\r\n szczegóły:\r\n" + ex.StackTrace);
					bRet = false;
				}
			

			return bRet;
		}

		/// <summary>
		/// Writes one ST_REKBL for the phone with state BL_TYPE_ONLY_IN. The digits of the number
		/// fill sNumKat from the left, so 105 gives 1, 0, 5 and two zero characters, and a longer
		/// number keeps only its first five digits.
		/// </summary>
		private bool Zablokuj(Int32 p_iTelefon)
		{
			ZapiszDoLogu("Blokowanie. Telefon: " + p_iTelefon.ToString());
			ST_REKBL[] lpRecTableBlokady;
			lpRecTableBlokady = new ST_REKBL[1];
			lpRecTableBlokady[0].sNumKat = new char[REKTAR_AB_SIZE];
			string strTelefon = p_iTelefon.ToString();
			for (int i = 0; i < strTelefon.Length; i++)
			{
				if (i < REKTAR_AB_SIZE)
				{
					lpRecTableBlokady[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
				}
			}
			lpRecTableBlokady[0].nBlokada = (Byte)BL_TYPE.BL_TYPE_ONLY_IN;
			try
			{
				ZapiszDoLogu("Blokowanie >>>");
				// The entry point is looked up on each call, so m_dll must hold a loaded module; a
				// zero address makes the delegate conversion throw, which is logged and reported
				// as false.
				IntPtr addrBlokady = GetProcAddress(m_dll, "zapis_blokad");
				fn_zapis_blokad ZapiszBlokadeTelefonu = (fn_zapis_blokad)Marshal.GetDelegateForFunctionPointer(addrBlokady, typeof(fn_zapis_blokad));
				FUN_RESULT r = ZapiszBlokadeTelefonu(lpRecTableBlokady, 1);

				if (r == FUN_RESULT.nFunOK)
				{
					ZapiszDoLogu("Sukces");
					return true;
				}
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Zablokuj() error: " + ex.Message);
			}
			ZapiszDoLogu("Porazka");
			return false;
		}

		/// <summary>
		/// Builds the same record as Zablokuj but with state BL_TYPE_ACTIVE (0), written through
		/// the same zapis_blokad entry point.
		/// </summary>
		private bool Odblokuj(Int32 p_iTelefon)
		{
			ZapiszDoLogu("Odblokowanie. Telefon: " + p_iTelefon.ToString());
			ST_REKBL[] lpRecTableBlokady;
			lpRecTableBlokady = new ST_REKBL[1];
			lpRecTableBlokady[0].sNumKat = new char[REKTAR_AB_SIZE];
			string strTelefon = p_iTelefon.ToString();
			for (int i = 0; i < strTelefon.Length; i++)
			{
				if (i < REKTAR_AB_SIZE)
				{
					lpRecTableBlokady[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
				}
			}
			lpRecTableBlokady[0].nBlokada = (Byte)BL_TYPE.BL_TYPE_ACTIVE;
			try
			{
				ZapiszDoLogu("Odblokowanie >>>");
				IntPtr addrBlokady = GetProcAddress(m_dll, "zapis_blokad");
				fn_zapis_blokad ZapiszBlokadeTelefonu = (fn_zapis_blokad)Marshal.GetDelegateForFunctionPointer(addrBlokady, typeof(fn_zapis_blokad));
				FUN_RESULT r = ZapiszBlokadeTelefonu(lpRecTableBlokady, 1);

				if (r == FUN_RESULT.nFunOK)
				{
					ZapiszDoLogu("Sukces");
					return true;
				}
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Odblokuj() error: " + ex.Message);
			}
			ZapiszDoLogu("Porazka");
			return false;
		}

		/// <summary>
		/// Writes one one-time wake-up record: the number filled as in Zablokuj, nData packed by
		/// PodajIntZaCzas, and identifier 0.
		/// </summary>
		private bool UstawBudzik(Int32 p_iTelefon, DateTime p_dtCzasBudzenia)
		{
			ZapiszDoLogu("Budzenie. Telefon: " + p_iTelefon.ToString() + " Czas: " + p_dtCzasBudzenia.ToShortDateString() + " " + p_dtCzasBudzenia.ToShortTimeString());
			ST_REKBU[] lpRecTableBudzenia;
			lpRecTableBudzenia = new ST_REKBU[1];
			lpRecTableBudzenia[0].sNumKat = new char[REKTAR_AB_SIZE];
			string strTelefon = p_iTelefon.ToString();
			for (int i = 0; i < strTelefon.Length; i++)
			{
				if (i < REKTAR_AB_SIZE)
				{
					lpRecTableBudzenia[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
				}
			}
			lpRecTableBudzenia[0].nData = PodajIntZaCzas(p_dtCzasBudzenia);
			lpRecTableBudzenia[0].nRodzaj = (Byte)BU_TYPE.BU_TYPE_ONCE;
			lpRecTableBudzenia[0].nIdentyfikator = 0;
			try
			{
				ZapiszDoLogu("Ustawienie budzenia >>>");
				IntPtr addrBudzenia = GetProcAddress(m_dll, "zapis_budzenia");
				fn_zapis_budzenia ZapiszBudzenieTelefonu = (fn_zapis_budzenia)Marshal.GetDelegateForFunctionPointer(addrBudzenia, typeof(fn_zapis_budzenia));
				FUN_RESULT r = ZapiszBudzenieTelefonu(lpRecTableBudzenia, 1);

				if (r == FUN_RESULT.nFunOK)
				{
					ZapiszDoLogu("Sukces");
					return true;
				}
			}
			catch(Exception ex)
			{
				ZapiszDoLogu("UstawBudzik() error: " + ex.Message);
			}
			ZapiszDoLogu("Porazka");
			return false;
		}

		/// <summary>
		/// Clears the phone's wake-up by writing type BU_TYPE_OFF with time 0 through the entry
		/// point that UstawBudzik uses.
		/// </summary>
		private bool WylaczBudzik(Int32 p_iTelefon)
		{
			ZapiszDoLogu("Wylaczenie budzenia. Telefon: " + p_iTelefon.ToString());
			ST_REKBU[] lpRecTableBudzenia;
			lpRecTableBudzenia = new ST_REKBU[1];
			lpRecTableBudzenia[0].sNumKat = new char[REKTAR_AB_SIZE];
			string strTelefon = p_iTelefon.ToString();
			for (int i = 0; i < strTelefon.Length; i++)
			{
				if (i < REKTAR_AB_SIZE)
				{
					lpRecTableBudzenia[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
				}
			}
			lpRecTableBudzenia[0].nData = 0;
			lpRecTableBudzenia[0].nRodzaj = (Byte)BU_TYPE.BU_TYPE_OFF;
			lpRecTableBudzenia[0].nIdentyfikator = 0;
			try
			{
				ZapiszDoLogu("Kasowanie budzenia >>>");
				IntPtr addrBudzenia = GetProcAddress(m_dll, "zapis_budzenia");
				fn_zapis_budzenia ZapiszBudzenieTelefonu = (fn_zapis_budzenia)Marshal.GetDelegateForFunctionPointer(addrBudzenia, typeof(fn_zapis_budzenia));
				FUN_RESULT r = ZapiszBudzenieTelefonu(lpRecTableBudzenia, 1);

				if (r == FUN_RESULT.nFunOK)
				{
					ZapiszDoLogu("Sukces");
					return true;
				}
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("WylaczBudzik() error: " + ex.Message);
			}
			ZapiszDoLogu("Porazka");
			return false;
		}

		/// <summary>
		/// Reads the block list and the wake-up list, each into a one-record buffer pre-filled with
		/// the phone number, and builds a short text. ZABLOK. or ODBLOK. appears only when the
		/// block read succeeded, and the wake-up part only for a time later than now. With neither
		/// part the result is empty; an exception gives ----.
		/// </summary>
		private string PodajStan(int p_iTelefon)
		{
			ZapiszDoLogu("Stan. Telefon: " + p_iTelefon.ToString());

			try
			{
				string strTelefon = p_iTelefon.ToString();
				DateTime dtCzasBudzenia = DateTime.MinValue;
				bool? bCzyZablokowany = null;
				ST_REKBL[] lpRecTableBlokady;
				ST_REKBU[] lpRecTableBudzenia;
				lpRecTableBlokady = new ST_REKBL[1];
				lpRecTableBudzenia = new ST_REKBU[1];
				lpRecTableBlokady[0].sNumKat = new char[REKTAR_AB_SIZE];
				lpRecTableBudzenia[0].sNumKat = new char[REKTAR_AB_SIZE];
				for (int i = 0; i < strTelefon.Length; i++)
				{
					if (i < REKTAR_AB_SIZE)
					{
						lpRecTableBlokady[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
						lpRecTableBudzenia[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
					}

				}
				UInt16 pReadRecBlokady = 0;

				ZapiszDoLogu("Odczyt blokady >>>");
				IntPtr addrBlokady = GetProcAddress(m_dll, "odczyt_blokad");
				fn_odczyt_blokad ReadBlokady = (fn_odczyt_blokad)Marshal.GetDelegateForFunctionPointer(addrBlokady, typeof(fn_odczyt_blokad));

				//Wysłanie żadania pobrania zawartosci bazy
				FUN_RESULT r = ReadBlokady(lpRecTableBlokady, (UInt16)lpRecTableBlokady.Length, out pReadRecBlokady);

				//Sprawdzenie czy poprawnie przyszła odpowiedz
				if (r == FUN_RESULT.nFunOK)
				{
					bCzyZablokowany = false;
					ZapiszDoLogu("Sukces");
					for (int i = 0; i < pReadRecBlokady; i++)
					{
						// A record counts as blocked when its state is non-zero, such as 1 from
						// Zablokuj, and its number equals the query exactly once zero characters
						// are removed.
						if (lpRecTableBlokady[i].nBlokada > 0)
						{
							string strTelefon2 = string.Empty;
							for (int j = 0; j < REKTAR_AB_SIZE; j++)
							{
								if (lpRecTableBlokady[i].sNumKat[j] != 0)
								{
									strTelefon2 += lpRecTableBlokady[i].sNumKat[j].ToString();
								}
							}
							if (strTelefon2.Equals(strTelefon))
							{
								bCzyZablokowany = true;
							}
						}
					}

				}
				else
				{
					ZapiszDoLogu("Porażka");
				}

				UInt16 pReadRecBudzenia = 0;

				ZapiszDoLogu("Odczyt budzenia >>>");
				IntPtr addrBudzenia = GetProcAddress(m_dll, "odczyt_budzenia");
				fn_odczyt_budzenia ReadBudzenia = (fn_odczyt_budzenia)Marshal.GetDelegateForFunctionPointer(addrBudzenia, typeof(fn_odczyt_budzenia));

				//Wysłanie żadania pobrania zawartosci bazy
				r = ReadBudzenia(lpRecTableBudzenia, (UInt16)lpRecTableBudzenia.Length, out pReadRecBudzenia);

				//Sprawdzenie czy poprawnie przyszła odpowiedz
				if (r == FUN_RESULT.nFunOK)
				{
					ZapiszDoLogu("Sukces");
					for (int i = 0; i < pReadRecBudzenia; i++)
					{
						string strTelefon2 = string.Empty;
						for (int j = 0; j < REKTAR_AB_SIZE; j++)
						{
							if (lpRecTableBudzenia[i].sNumKat[j] != 0)
							{
								strTelefon2 += lpRecTableBudzenia[i].sNumKat[j].ToString();
							}
						}
						if (strTelefon2.Equals(strTelefon))
						{
							// nData 0 means no time is set; a later matching record replaces an
							// earlier one.
							if (lpRecTableBudzenia[i].nData != 0)
							{
								dtCzasBudzenia = PodajCzasZaInt(lpRecTableBudzenia[i].nData);
							}
						}
					}
				}
				else
				{
					ZapiszDoLogu("Porażka");
				}

				string strStan = string.Empty;

				if (bCzyZablokowany != null)
				{
					if (bCzyZablokowany == true) strStan = strStan + " ZABLOK.";
					else strStan = strStan + " ODBLOK.";
				}

				// A wake-up time already past is left out; for example, 06:00 today asked at 08:00
				// shows only the lock part.
				if (dtCzasBudzenia > DateTime.Now)
				{
					strStan = strStan + " BUDZENIE " + dtCzasBudzenia.ToShortTimeString();
				}
				strStan = strStan.Trim();

				return strStan;
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("PodajStan() error: " + ex.Message);
			}
			ZapiszDoLogu("Porazka");
			return "----";
		}
		#endregion

		#region [METODY POMOCNICZE]
		/// <summary>
		/// Unpacks the layout that PodajIntZaCzas builds: bits 0–4 seconds, 5–10 minutes, 11–15
		/// hours, 16–20 day, 21–24 month, and the rest years after DOSDATE_BASE_YEAR. For example,
		/// 1483684820 gives 20 s, 30 min, 7 h, day 15, month 3 and year 44 + 1980. A field out of
		/// range, such as month 0 from a zero value, makes the DateTime constructor throw.
		/// </summary>
		private DateTime PodajCzasZaInt(UInt32 p_int)
		{
			int iSec = (int)(p_int % (1 << 5));

			p_int = p_int >> 5;
			int iMin = (int)(p_int % (1 << 6));

			p_int = p_int >> 6;
			int iGodz = (int)(p_int % (1 << 5));

			p_int = p_int >> 5;
			int iDay = (int)(p_int % (1 << 5));

			p_int = p_int >> 5;
			int iMon = (int)(p_int % (1 << 4));

			p_int = p_int >> 4;
			int iYear = (int)p_int + DOSDATE_BASE_YEAR;

			return new DateTime(iYear, iMon, iDay, iGodz, iMin, iSec);
		}

		/// <summary>
		/// Packs a DateTime in the same layout that PodajCzasZaInt reads, with years counted from
		/// DOSDATE_BASE_YEAR. Each shift makes room for the next field: 4 bits month,
		/// 5 day, 5 hour, 6 minute, 5 second.
		/// </summary>
		private UInt32 PodajIntZaCzas(DateTime p_dt)
		{
			UInt32 iCzas = 0;

			// Worked example: year 2024, month 3, day 15 at 7:30:20 goes 44, 707, 22639, 724455,
			// 46365150 and finally 1483684820.
			iCzas = (UInt32)(p_dt.Year - DOSDATE_BASE_YEAR); //iBaseYear
			iCzas = iCzas << 4;
			iCzas += (UInt32)p_dt.Month;
			iCzas = iCzas << 5;
			iCzas += (UInt32)p_dt.Day;
			iCzas = iCzas << 5;
			iCzas += (UInt32)p_dt.Hour;
			iCzas = iCzas << 6;
			iCzas += (UInt32)p_dt.Minute;
			iCzas = iCzas << 5;
			iCzas += (UInt32)p_dt.Second;

			return iCzas;
		}



		/// <summary>
		/// Converts the packed duration (bits 0–4 seconds, 5–10 minutes, 11–15 hours) to total
		/// seconds; for example, 2117 is 1 hour, 2 minutes and 5 seconds, giving 3725.
		/// </summary>
		private int PodajCzasTrwania(UInt16 p_short)
		{
			int iCzasTrwania = p_short;
			int iSec = iCzasTrwania % (1 << 5);
			iCzasTrwania = iCzasTrwania >> 5;
			int iMin = iCzasTrwania % (1 << 6);
			iCzasTrwania = iCzasTrwania >> 6;
			int iGodz = iCzasTrwania % (1 << 5);
			return iGodz * 60 * 60 + iMin * 60 + iSec;
		}

		#endregion


		#region [METODY KOMUNIKUJACE]
		/// <summary>
		/// Dopisanie rozmowy do danych odpowiedzi
		/// </summary>
		/// <param name="p_dtROT_RozpoczecieRozmowy">czas rozpoczęcia rozmowy</param>
		/// <param name="p_dtROT_KoniecRozmowy">czas zakończenia rozmowy</param>
		private bool ZapiszRozmowe(String p_strROT_NumerWybierany,
			String p_strROT_NumerDzwoniacy,
			DateTime p_dtROT_RozpoczecieRozmowy,
			DateTime p_dtROT_KoniecRozmowy,
			Int32 p_iROT_IloscImpulsow,
			Decimal p_decROT_Koszt)
		{

			// Builds R|dialled|caller|start|end|impulses|cost. Times are written as four-digit
			// year then two-digit month, day, hour, minute and second, separated by dots. The cost
			// is multiplied back by 100 and truncated to int, so 12.34 becomes 1234.
			string strNowy = "R|"
				 + p_strROT_NumerWybierany + "|"
				 + p_strROT_NumerDzwoniacy + "|"
				 + p_dtROT_RozpoczecieRozmowy.Year.ToString("D4") + "." + p_dtROT_RozpoczecieRozmowy.Month.ToString("D2") + "." + p_dtROT_RozpoczecieRozmowy.Day.ToString("D2") + "." + p_dtROT_RozpoczecieRozmowy.Hour.ToString("D2") + "." + p_dtROT_RozpoczecieRozmowy.Minute.ToString("D2") + "." + p_dtROT_RozpoczecieRozmowy.Second.ToString("D2") + "|"
				 + p_dtROT_KoniecRozmowy.Year.ToString("D4") + "." + p_dtROT_KoniecRozmowy.Month.ToString("D2") + "." + p_dtROT_KoniecRozmowy.Day.ToString("D2") + "." + p_dtROT_KoniecRozmowy.Hour.ToString("D2") + "." + p_dtROT_KoniecRozmowy.Minute.ToString("D2") + "." + p_dtROT_KoniecRozmowy.Second.ToString("D2") + "|"
				 + p_iROT_IloscImpulsow.ToString() + "|"
				 + ((int)(p_decROT_Koszt * 100)).ToString() + "\r\n";

			string strTresc = "Zarejestrowano rozmowe \r\n";

			strTresc += strNowy;

			strTresc = strTresc + "Numer wybierajacy: " + p_strROT_NumerDzwoniacy + "\r\n";
			strTresc = strTresc + "Numer wybierany: " + p_strROT_NumerWybierany + "\r\n";
			strTresc = strTresc + "Czas rozpoczęcia: " + p_dtROT_RozpoczecieRozmowy.ToShortDateString() + " " + p_dtROT_RozpoczecieRozmowy.ToLongTimeString() + "\r\n";
			strTresc = strTresc + "Czas zakończenia: " + p_dtROT_KoniecRozmowy.ToShortDateString() + " " + p_dtROT_KoniecRozmowy.ToLongTimeString() + "\r\n";
			strTresc = strTresc + "Ilość impulsów: " + p_iROT_IloscImpulsow.ToString() + "\r\n";
			strTresc = strTresc + "Koszt: " + p_decROT_Koszt.ToString() + "\r\n";


			ZapiszDoLogu(strTresc);

			// The line becomes part of the ODCZYTAJROZMOWY answer data; the method returns true in
			// every case.
			m_strDane += strNowy;

			return true;

			
		}
		/// <summary>
		/// Zapisanie zmiany statusu pokoju
		/// </summary>
		/// <param name="p_iZST_ID">Kod statusu pokoju</param>
		/// <param name="p_iOPR_PIN">Pozostała wartość zestawu statusów</param>
		/// <param name="p_strTelefon">Numer telefonu pokoju</param>
		/// <param name="p_dtCzasZmiany">Czas zmiany</param>
		private bool ZapiszZmianeStatusu(
			Int32 p_iZST_ID,
			Int32 p_iOPR_PIN,
			String p_strTelefon,
			DateTime p_dtCzasZmiany)
		{
			// Builds S|status|remaining bits|phone|time with the same dotted time format, so a
			// value of 6 gives status 2 and remaining bits 4.
			string strNowy = "S|"
				 + p_iZST_ID.ToString() + "|"
				 + p_iOPR_PIN.ToString() + "|"
				 + p_strTelefon + "|"
				 + p_dtCzasZmiany.Year.ToString("D4") + "." + p_dtCzasZmiany.Month.ToString("D2") + "." + p_dtCzasZmiany.Day.ToString("D2") + "." + p_dtCzasZmiany.Hour.ToString("D2") + "." + p_dtCzasZmiany.Minute.ToString("D2") + "." + p_dtCzasZmiany.Second.ToString("D2") + "\r\n";
			string strTresc = "Zarejestrowano zmianę statusu \r\n";
			strTresc += strNowy;
			
			ZapiszDoLogu(strTresc);

			m_strDane += strNowy;

			return true;
		}
		#endregion

		#region [UKLAD GRAFICZNY I OBSLUGA ZDARZEN SYSTEMOWYCH]
		/// <summary>
		/// Writes each message to the on-screen box and, when the file is free, appends it with
		/// millisecond time to the log file in the common application data folder.
		/// </summary>
		private void ZapiszDoLogu(string p_strKomunikat)
		{
			DateTime dtTeraz = DateTime.Now;

			rtbMain.AppendText(dtTeraz.ToShortDateString() + " " + dtTeraz.ToLongTimeString() + " -> " + p_strKomunikat + "\r\n");
			// Above 1000 lines, the box keeps only the lines from index 500 on, under a marker
			// line, so its size stays bounded.
			if (rtbMain.Lines.Length > 1000)
			{
				string[] arrLog = rtbMain.Lines;
				string strLogNowy = "<<< AUTOMATYCZNE OBCIĘCIE LOGU >>>\r\n";
				for (int i = 500; i < arrLog.Length; i++)
				{
					strLogNowy += arrLog[i] + "\r\n";
				}
				rtbMain.Text = strLogNowy;
			}
			rtbMain.SelectionStart = rtbMain.Text.Length;
			rtbMain.ScrollToCaret();

			// Waits up to ten times 100 ms for m_bSemaforLoguZamkniety to clear; if it is still
			// set, the message stays on screen only.
			int iProba = 10;
			while (iProba > 0)
			{
				if (m_bSemaforLoguZamkniety)
				{
					iProba--;
					Thread.Sleep(100);
				}
				else break;
			}
			if (iProba > 0) m_bSemaforLoguZamkniety = true;
			else return;

			// The name follows the pattern LOG_KC_yyyy_MM_dd.TXT, built from the date of the first
			// write and reused afterwards.
			if (m_strNazwaPlikuLog.Length == 0)
			{

				DateTime dtTera = DateTime.Today;
				string strNazwaKatalogu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "KomunikatorCentrali\\Log");

				if (Directory.Exists(strNazwaKatalogu) == false)
				{
					try
					{
						Directory.CreateDirectory(strNazwaKatalogu);
					}
					catch (Exception ex)
					{
						m_bSemaforLoguZamkniety = false;
						rtbMain.AppendText(ex.Message);
						return;
					}
				}

				m_strNazwaPlikuLog = Path.Combine(strNazwaKatalogu, "LOG_KC_" + dtTera.Year.ToString("D4") + "_" + dtTera.Month.ToString("D2") + "_" + dtTera.Day.ToString("D2") + ".TXT");


			}

			if (m_strNazwaPlikuLog.Length == 0) return;

			StreamWriter file = null;

			try
			{
				// Passing true to StreamWriter appends, and creates the file when it does not
				// exist; an open or write error clears the flag and shows the message on screen.
				file = new StreamWriter(m_strNazwaPlikuLog, true);
			}
			catch (Exception ex)
			{
				m_bSemaforLoguZamkniety = false;
				rtbMain.AppendText(ex.Message);
				return;
			}

			try
			{
				file.WriteLine(DateTime.Now.ToString("dd-MM HH:mm:ss.fff") + " -> " + p_strKomunikat);
				file.Close();
			}
			catch (Exception ex)
			{
				m_bSemaforLoguZamkniety = false;
				rtbMain.AppendText(ex.Message);
				return;
			}

			m_bSemaforLoguZamkniety = false;

		}

		/// <summary>
		/// Like the other operation buttons, first makes sure the library is loaded, then acts on
		/// the number in numTelefon and logs the outcome.
		/// </summary>
		private void btnZablokuj_Click(object sender, EventArgs e)
		{
			if (Startuj() == false) return;
			try
			{
				if (Zablokuj(Convert.ToInt32(numTelefon.Value)) == true)
				{
					ZapiszDoLogu("Zablokowano. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString());
				}
				else
				{
					ZapiszDoLogu("Nie udało się zablokować. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString());
				}
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Zablokuj: " + ex.Message);
			}

		}

		/// <summary>
		/// Uses the same number field and checks as the lock button, with Odblokuj instead.
		/// </summary>
		private void btnOdblokuj_Click(object sender, EventArgs e)
		{
			if (Startuj() == false) return;
			try
			{
				if (Odblokuj(Convert.ToInt32(numTelefon.Value)) == true)
				{
					ZapiszDoLogu("Odblokowano. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString());
				}
				else
				{
					ZapiszDoLogu("Nie udało się odblokować. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString());
				}
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Odblokuj: " + ex.Message);
			}
		}

		/// <summary>
		/// Uses the picker's full value; unlike the USTAWBUDZIK request, it does not clear an
		/// existing wake-up first.
		/// </summary>
		private void btnUstawBudzik_Click(object sender, EventArgs e)
		{
			if (Startuj() == false) return;

			try
			{
				if (UstawBudzik(Convert.ToInt32(numTelefon.Value), dtBudzenie.Value) == true)
				{
					ZapiszDoLogu("Ustawiono budzenie. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString() + " Czas: " + dtBudzenie.Value.ToShortDateString() + " " + dtBudzenie.Value.ToLongTimeString());
				}
				else
				{
					ZapiszDoLogu("Nie udało się ustawić budzenie. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString() + " Czas: " + dtBudzenie.Value.ToShortDateString() + " " + dtBudzenie.Value.ToLongTimeString());
				}

			}
			catch (Exception ex)
			{
				ZapiszDoLogu("UstawBudzik: " + ex.Message);
			}
		}

		/// <summary>
		/// Clears the wake-up for the number in numTelefon through WylaczBudzik.
		/// </summary>
		private void btnWylaczBudzik_Click(object sender, EventArgs e)
		{
			if (Startuj() == false) return;
			try
			{
				if (WylaczBudzik(Convert.ToInt32(numTelefon.Value)) == true)
				{
					ZapiszDoLogu("Wyłączono budzenie. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString());
				}
				else
				{
					ZapiszDoLogu("Nie udało się wyłączyć budzenia. Telefon: " + Convert.ToInt32(numTelefon.Value).ToString());
				}

			}
			catch (Exception ex)
			{
				ZapiszDoLogu("WylaczBudzik: " + ex.Message);
			}
		}

		/// <summary>
		/// Logs PodajStan's text, which may be empty when neither read gave a result.
		/// </summary>
		private void btnStatus_Click(object sender, EventArgs e)
		{
			if (Startuj() == false) return;

			try
			{
				string strWyniki = PodajStan(Convert.ToInt32(numTelefon.Value));

				ZapiszDoLogu("Status telefonu " + Convert.ToInt32(numTelefon.Value).ToString() + ": " + strWyniki);

			}
			catch (Exception ex)
			{
				ZapiszDoLogu("Status: " + ex.Message);
			}

		}

		/// <summary>
		/// Asks for confirmation, then requires the ROZMOWY code in tbKod. Records read here are
		/// logged and added to m_strDane, which the next ODCZYTAJROZMOWY request clears before
		/// reading, so they are not passed on.
		/// </summary>
		private void btnOdczytRozmow_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Odczytane rozmowy nie pojawią się w programie hotelowym\r\nCzy na pewno odczytać rozmowy?", "Testowy odczyt rozmów", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

			if (tbKod.Text.ToUpper().Trim() != m_strKodOdczytuRozmow.ToUpper().Trim())
			{
				MessageBox.Show("Niepoprawny kod");
				return;
			}

			if (Startuj() == false) return;
			try
			{
				ZapiszDoLogu("TESTOWY ODCZYT ROZMÓW");
				this.OdczytajRozmowy();
			}
			catch (Exception ex)
			{
				ZapiszDoLogu("OdczytRozmow: " + ex.Message);
			}
		}

		/// <summary>
		/// Replaces the whole content of the box; the log file is not touched.
		/// </summary>
		private void btnCzyscLog_Click(object sender, EventArgs e)
		{
			rtbMain.Text = ">>> RĘCZNE WYCZYSZCZENIE LOGU <<<\r\n";
		}

		/// <summary>
		/// Goes through FormClosing, so the end code is still needed.
		/// </summary>
		private void btnZamknij_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Unless ZAKONCZ set the flag, closing is cancelled when tbKod does not match
		/// m_strKodZakonczenia, ignoring case and outer spaces; " koniec " passes with the default
		/// code.
		/// </summary>
		private void frmKomunikatorCentrali_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_bZamykajBezwzglednie == false)
			{
				if (tbKod.Text.ToUpper().Trim() != m_strKodZakonczenia.ToUpper().Trim())
				{
					MessageBox.Show("Niepoprawny kod");
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Win32 calls that load PlatanHotel.dll at run time and look up its entry points by name;
		/// GetProcAddress returns zero for a name it cannot find.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr LoadLibrary(string dllToLoad);
		[DllImport("kernel32.dll")]
		private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
		[DllImport("kernel32.dll")]
		private static extern bool FreeLibrary(IntPtr hModule);


		#endregion
	}
}
