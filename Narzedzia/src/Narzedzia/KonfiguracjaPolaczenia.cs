/*
 * Stores the database connection settings in an encrypted file and reads them back. The derived
 * class keeps one static instance whose static properties expose its fields. Reading prefers the
 * local copy of the file and falls back to the main file. The text is decrypted with DES, checked
 * for the test marker, and parsed field by field in a fixed order. Saving builds the same "Name:
 * value; " text, encrypts it, and writes it to the main file and, when a local path is set, to the
 * local file too. CzytajKonfiguracje repeats read, connection test and settings dialog until a
 * connection opens or the user gives up.
 */
using System;
using System.Text;
using System.IO;

namespace Narzedzia
{
	public class KonfiguracjaPolaczeniaBazowa
	{
		/// <summary>
		/// Path of the main configuration file; the derived class sets it in its constructor.
		/// </summary>
		protected string m_strPlik = "";
		/// <summary>
		/// Path of the local copy; an empty string means only the main file is read and written.
		/// </summary>
		protected string m_strPlikLokalny = "";
		protected string m_strKlucz = "";
		/// <summary>
		/// Marker that mPodajKonfiguracje writes at the start of the text; after decryption,
		/// mOdczytajKonfiguracje rejects any text that lacks it.
		/// </summary>
		protected string m_strTest = "Test: Test; ";
		private bool m_bKluczUstawiony = false;
		private byte[] m_tab_byKlucz = new byte[8];
		private byte[] m_tab_byIV = new byte[8];

		/// <summary>
		/// Fills the 8-byte DES key and IV in place on first use only; the reading and saving
		/// methods call it first so both sides use the same values.
		/// </summary>
		private void mUstawKlucz()
		{
			if (m_bKluczUstawiony) return;

			if (m_tab_byKlucz == null) m_tab_byKlucz = new byte[8];
			m_tab_byKlucz[0] = 1;
			m_tab_byKlucz[1] = 2;
			m_tab_byKlucz[2] = 3;
			m_tab_byKlucz[3] = 4;
			m_tab_byKlucz[4] = 5;
			m_tab_byKlucz[5] = 6;
			m_tab_byKlucz[6] = 7;
			m_tab_byKlucz[7] = 8;

			if (m_tab_byIV == null) m_tab_byIV = new byte[8];
			m_tab_byIV[0] = 8;
			m_tab_byIV[1] = 7;
			m_tab_byIV[2] = 6;
			m_tab_byIV[3] = 5;
			m_tab_byIV[4] = 4;
			m_tab_byIV[5] = 3;
			m_tab_byIV[6] = 2;
			m_tab_byIV[7] = 1;

			m_bKluczUstawiony = true;
		}

		/// <summary>
		/// Returns false if neither file can be opened, decryption throws, or the marker is
		/// missing; otherwise it returns the result of the virtual mOdczytaj.
		/// </summary>
		protected bool mOdczytajKonfiguracje()
		{
			mUstawKlucz();
			FileStream stm = null;
			// A local file that exists but fails to open is ignored without a message, and the
			// main file is tried instead.
			if (m_strPlikLokalny.Length > 0 && File.Exists(m_strPlikLokalny)) 
			{
				try { stm = new FileStream(m_strPlikLokalny, FileMode.Open, FileAccess.Read); }
				catch { stm = null; }
			}
			if (stm == null)
			{
				if (!File.Exists(m_strPlik)) return false;
				try { stm = new FileStream(m_strPlik, FileMode.Open, FileAccess.Read); }
				catch (Exception ex) { Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się odczytać pliku konfiguracji połączenia")); return false; }
			}

			string strKonfiguracja = "";

			System.Security.Cryptography.DESCryptoServiceProvider desCrypto = null;
			System.Security.Cryptography.ICryptoTransform ctdecryptor;
			System.Security.Cryptography.CryptoStream cstread;
			StreamReader sr;
			try
			{
				desCrypto = new System.Security.Cryptography.DESCryptoServiceProvider();
				desCrypto.IV = m_tab_byIV;
				desCrypto.Key = m_tab_byKlucz;
				ctdecryptor = desCrypto.CreateDecryptor();
				stm.Position = 0;
				cstread = new System.Security.Cryptography.CryptoStream(stm, ctdecryptor, System.Security.Cryptography.CryptoStreamMode.Read);

				// The plaintext is UTF-16, matching the UnicodeEncoding used by
				// ZapiszKonfiguracjeDoPliku.
				sr = new StreamReader(cstread, new UnicodeEncoding());
				strKonfiguracja = sr.ReadToEnd();
				sr.Close();
				cstread.Close();
			}
			catch (Exception ex) { Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się odszyfrować konfiguracji połączenia")); return false; }

			string strTest = m_strTest;
			// The marker may appear anywhere in the text for this check to pass, but mOdczytaj
			// then cuts exactly its length from the start.
			int iPoz = strKonfiguracja.IndexOf(strTest);

			if (iPoz == -1) 
			{
				Wyjatki.Obsluz(Napisy.Napis("Nie udało się odczytać konfiguracji połączenia"));
				return false;
			}
			return mOdczytaj(strKonfiguracja);
		}
		/// <summary>
		/// When p_bOdczytaj is true, the stored values are reloaded first so the dialog opens with
		/// them; the result of that reload is ignored. The file is written only if the dialog
		/// reports acceptance.
		/// </summary>
		protected bool mbZmienKonfiguracje(bool p_bOdczytaj)
		{
			mUstawKlucz();
			if (p_bOdczytaj) mOdczytajKonfiguracje();
			if (!mZmienKonfiguracje()) return false;
			return ZapiszKonfiguracjeDoPliku();
		}

		/// <summary>Zapisuje konfigurację do pliku</summary>
		public bool ZapiszKonfiguracjeDoPliku()
		{
			try
			{
				string strKonfiguracja = mPodajKonfiguracje();
				mUstawKlucz();

				Byte[] byKonfiguracja = new UnicodeEncoding().GetBytes(strKonfiguracja);

				return mbZapiszWPliku(byKonfiguracja);
			}
			catch (Exception) { return false; }
		}

		public bool mbZapiszWPliku(byte[] p_byKonfiguracja)
		{
			FileStream stm = null;
			FileStream stmDoStandKon = null;

			try
			{
				// FileMode.Create truncates an existing file, so the old contents are gone once
				// these streams open.
				stm = new FileStream(m_strPlik, FileMode.Create, FileAccess.Write);
				if (m_strPlikLokalny.Length > 0) stmDoStandKon = new FileStream(m_strPlikLokalny, FileMode.Create, FileAccess.Write);
			}
			catch (Exception ex) { Wyjatki.Obsluz(ex, "Nie udało się zapisać konfiguracji połączenia"); if (stm == null) return true; }

			System.Security.Cryptography.DESCryptoServiceProvider desCrypto = null;
			System.Security.Cryptography.ICryptoTransform ctencryptor;
			System.Security.Cryptography.CryptoStream cswrite;

			try
			{
				desCrypto = new System.Security.Cryptography.DESCryptoServiceProvider();
				desCrypto.IV = m_tab_byIV;
				desCrypto.Key = m_tab_byKlucz;
				ctencryptor = desCrypto.CreateEncryptor();
				// Closing the CryptoStream writes the final padded block and also closes the file
				// stream under it.
				cswrite = new System.Security.Cryptography.CryptoStream(stm, ctencryptor, System.Security.Cryptography.CryptoStreamMode.Write);

				cswrite.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
				cswrite.Close();
				if (stmDoStandKon != null)
				{
					// The second file gets a new encryptor, so both files hold the same
					// ciphertext.
					cswrite = new System.Security.Cryptography.CryptoStream(stmDoStandKon, desCrypto.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
					cswrite.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
					cswrite.Close();
				}
			}
			catch (System.Security.Cryptography.CryptographicException)
			{
				// In this branch the bytes are XORed with the key bytes in a repeating cycle (byte
				// i with key byte i % 8) and written as they are. The caller's array is changed in
				// place.
				for (int i = 0; i < p_byKonfiguracja.Length; i++) p_byKonfiguracja[i] ^= m_tab_byKlucz[i % 8];
				stm.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
				if (stmDoStandKon != null) stmDoStandKon.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
			}

			stm.Close();
			if (stmDoStandKon != null) stmDoStandKon.Close();

			return true;
		}

		/// <summary>Usuwa plik konfiguracji</summary>
		protected void mUsunPlik()
		{
			// The main file is deleted first; if that throws, the local file is left and the
			// exception is discarded.
			try
			{
				if (File.Exists(m_strPlik)) File.Delete(m_strPlik);
				if (File.Exists(m_strPlikLokalny)) File.Delete(m_strPlikLokalny);
			}
			catch { }
		}

		/// <summary>Odczytuje wybrany parametr z konfiguracji połączenia i usuwa go.</summary>
		/// <param name="r_strKonfiguracja">Łańcuch znaków zawierający konfigurację połączenia. Po udanej operacji, odczytana wartość zostaje usunięta.</param>
		/// <param name="p_strParametr">Nazwa parametru.</param>
		/// <returns>W przypadku sukcesu, zwraca odczytaną wartość parametru. W przypadku niepowodzenia, zwraca pusty łańcuch.</returns>
		protected string mstrOdczytajParametr(ref string r_strKonfiguracja, string p_strParametr)
		{
			// The value is cut from offset p_strParametr.Length to the first ';'. For example,
			// "Port: 9001; X: 1" with "Port:" gives " 9001", trimmed to "9001", and leaves " X:
			// 1". The result is only right when the parameter starts the string.
			int iPoz = r_strKonfiguracja.IndexOf(p_strParametr);
			if (iPoz == -1) return "";
			string strWartosc = "";
			int iKon = r_strKonfiguracja.IndexOf(';');
			if (iKon == -1)
			{
				iKon = r_strKonfiguracja.Length;
				strWartosc = r_strKonfiguracja.Substring(p_strParametr.Length, iKon - p_strParametr.Length);
				r_strKonfiguracja = "";
			}
			else
			{
				strWartosc = r_strKonfiguracja.Substring(p_strParametr.Length, iKon - p_strParametr.Length);
				iKon += 1;
				r_strKonfiguracja = r_strKonfiguracja.Substring(iKon, r_strKonfiguracja.Length - iKon);
			}

			return strWartosc.TrimStart(new char[] { ' ' });
		}

		/// <summary>Odczytuje konfigurację połączenia z łańcucha znaków</summary>
		protected virtual bool mOdczytaj(string p_strKonfiguracja) { return true; }
		/// <summary>Otwiera okno dialogowe modyfikacji konfiguracji połączenia</summary>
		protected virtual bool mZmienKonfiguracje() { return true; }
		/// <summary>Tworzy łańcuch zawierający konfigurację połączenia</summary>
		protected virtual string mPodajKonfiguracje() { return ""; }
	}

	public class KonfiguracjaPolaczenia : KonfiguracjaPolaczeniaBazowa
	{
		/// <summary>
		/// The single instance behind all the static properties, created when the type is first
		/// used.
		/// </summary>
		private static KonfiguracjaPolaczenia konfiguracja = new KonfiguracjaPolaczenia();
		private int m_iRodzajPolaczenia = 0;
		private int m_iNrStanowiska = 1;
		private string m_strSerwer = "";
		private string m_strUzytkownik = "";
		private string m_strHaslo = "";
		private string m_strBazaDanych = "";
		private string m_strAdresSerwera = "";
		private short m_shoPortSerwera = 9001;

		/// <summary>Rodzaj połączenia</summary>
		public static int RodzajPolaczenia
		{
			get { return konfiguracja.m_iRodzajPolaczenia; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_iRodzajPolaczenia = value; }
		}
		/// <summary> Numer stanowiska, na którym uruchamiany jest program</summary>
		public static int NrStanowiska
		{
			get { return konfiguracja.m_iNrStanowiska; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_iNrStanowiska = value; }
		}

		public static string Serwer
		{
			get
			{
				// Only Serwer loads the file on demand, and only while it is empty; the other
				// getters return whatever is in memory.
				if (konfiguracja.m_strSerwer.Length < 1) KonfiguracjaPolaczenia.konfiguracja.mOdczytajKonfiguracje();
				return konfiguracja.m_strSerwer;
			}
			set { KonfiguracjaPolaczenia.konfiguracja.m_strSerwer = value; }
		}
		public static string Uzytkownik
		{
			get { return konfiguracja.m_strUzytkownik; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_strUzytkownik = value; }
		}
		public static string Haslo
		{
			get { return konfiguracja.m_strHaslo; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_strHaslo = value; }
		}
		public static string BazaDanych
		{
			get { return konfiguracja.m_strBazaDanych; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_strBazaDanych = value; }
		}
		public static string AdresSerwera
		{
			get { return konfiguracja.m_strAdresSerwera; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_strAdresSerwera = value; }
		}
		public static short PortSerwera
		{
			get { return konfiguracja.m_shoPortSerwera; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_shoPortSerwera = value; }
		}
		public static string Klucz
		{
			get { return konfiguracja.m_strKlucz; }
			set { KonfiguracjaPolaczenia.konfiguracja.m_strKlucz = value; }
		}

		private KonfiguracjaPolaczenia()
		{
			// Both paths sit in Katalogi.DaneAplikacji; the local name gets
			// Katalogi.LokalnyKatalog as a prefix.
			m_strPlik = Path.Combine(Katalogi.DaneAplikacji, "configS4H.dat");
			m_strPlikLokalny = Path.Combine(Katalogi.DaneAplikacji, Katalogi.LokalnyKatalog + "configS4H.dat");
		}

		/// <summary>Odczytuje konfigurację połączenia z pliku</summary>
		/// <param name="applicationDirectory">Katalog aplikacji.</param>
		/// <returns>W przypadku wykrycia wadliwych parametrów połączenia, zwraca wartość false</returns>
		public static bool CzytajKonfiguracje(string applicationDirectory)
		{
			// A non-empty directory argument returns false at once without reading anything.
			if (string.IsNullOrEmpty(applicationDirectory))
			{
				bool wykonajProbePolaczenia = konfiguracja.mOdczytajKonfiguracje();

				// The loop ends with true as soon as the file reads and a SqlPolaczenie opens.
				while (!(wykonajProbePolaczenia && WykonajProbePolaczenia()))
				{
					// If the file reads but the connection fails and DCDC.sem exists in the
					// startup folder, the method returns false instead of opening the dialog.
					if (wykonajProbePolaczenia && File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "DCDC.sem")))
					{
						return false;
					}

					// A cancelled dialog or a failed save ends the method with false; otherwise
					// the next pass tests the new settings.
					if (!konfiguracja.mbZmienKonfiguracje(true))
					{
						return false;
					}

					wykonajProbePolaczenia = true;
				}

				return true;
			}

			return false;
		}

		public static bool CzytajKonfiguracje() { return CzytajKonfiguracje(string.Empty); }

		private static bool WykonajProbePolaczenia()
		{
			SqlPolaczenie polaczenie = new SqlPolaczenie();
			return polaczenie.Open();
		}

		public static bool ZmienKonfiguracje(bool p_bOdczytaj)
		{
			return konfiguracja.mbZmienKonfiguracje(p_bOdczytaj);
		}

		protected override bool mZmienKonfiguracje()
		{
			FrmOpcjeSerwera dialog = new FrmOpcjeSerwera();

			dialog.NrStanowiska = m_iNrStanowiska;
			dialog.Serwer = m_strSerwer;
			dialog.Uzytkownik = m_strUzytkownik;
			dialog.Haslo = m_strHaslo;
			dialog.BazaDanych = m_strBazaDanych;


			// On OK, the connection type is reset to 0 and the address, port and key are cleared.
			// These fields are not in the dialog, so they are not kept.
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				m_iNrStanowiska = dialog.NrStanowiska;
				m_iRodzajPolaczenia = 0;
				m_strSerwer = dialog.Serwer;
				m_strUzytkownik = dialog.Uzytkownik;
				m_strHaslo = dialog.Haslo;
				m_strBazaDanych = dialog.BazaDanych;
				m_strAdresSerwera = "";
				m_shoPortSerwera = 0;
				m_strKlucz = "";

				return true;
			}
			return false;
		}

		protected override string mPodajKonfiguracje()
		{
			string strKonfiguracja;

			// Each field is written as "Name: value; " in this order. mOdczytaj depends on both
			// the order and the single space after each ';'.
			strKonfiguracja = m_strTest +
				"NrStanowiska: " + this.m_iNrStanowiska.ToString() + "; " +
				"RodzajPolaczenia: " + this.m_iRodzajPolaczenia.ToString() + "; " +
				"Serwer: " + this.m_strSerwer + "; " +
				"Uzytkownik: " + this.m_strUzytkownik + "; " +
				"Haslo: " + this.m_strHaslo + "; " +
				"BazaDanych: " + this.m_strBazaDanych + "; " +
				"AdresSerwera: " + this.m_strAdresSerwera + "; " +
				"PortSerwera: " + this.m_shoPortSerwera.ToString() + "; " +
				"Klucz: " + this.m_strKlucz + "; ";

			return strKonfiguracja;
		}

		protected override bool mOdczytaj(string p_strKonfiguracja)
		{
			try
			{
				string strTest = m_strTest;
				int iPoz = p_strKonfiguracja.IndexOf(strTest);
				// Removes the first m_strTest.Length characters; iPoz from the search is not used
				// for the cut.
				p_strKonfiguracja = p_strKonfiguracja.Substring(strTest.Length, p_strKonfiguracja.Length - strTest.Length);

				strTest = "NrStanowiska: ";
				iPoz = p_strKonfiguracja.IndexOf(';');
				// Example: "NrStanowiska: 3; RodzajPolaczenia: ..." has ';' at 15, so
				// Substring(14, 1) gives "3". Adding 2 to iPoz then skips "; " before the next
				// label.
				m_iNrStanowiska = System.Convert.ToInt32(p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length));
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "RodzajPolaczenia: ";
				iPoz = p_strKonfiguracja.IndexOf(';');
				m_iRodzajPolaczenia = Convert.ToInt32(p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length));
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "Serwer: ";
				// Server, user and password end at the next full label, not at the first ';', so
				// these values may contain ';' but not that label text.
				iPoz = p_strKonfiguracja.IndexOf("; Uzytkownik: ", StringComparison.Ordinal);
				m_strSerwer = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "Uzytkownik: ";
				iPoz = p_strKonfiguracja.IndexOf("; Haslo: ", StringComparison.Ordinal);
				m_strUzytkownik = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "Haslo: ";
				iPoz = p_strKonfiguracja.IndexOf("; BazaDanych: ", StringComparison.Ordinal);
				m_strHaslo = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "BazaDanych: ";
				iPoz = p_strKonfiguracja.IndexOf(';');
				m_strBazaDanych = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "AdresSerwera: ";
				iPoz = p_strKonfiguracja.IndexOf(';');
				m_strAdresSerwera = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "PortSerwera: ";
				iPoz = p_strKonfiguracja.IndexOf(';');
				// Convert.ToInt16 throws for a value outside the short range or not a number; the
				// catch below then reports the error and returns false.
				m_shoPortSerwera = Convert.ToInt16(p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length));
				iPoz += 2;
				p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);

				strTest = "Klucz: ";
				iPoz = p_strKonfiguracja.IndexOf(';');
				// The last field may lack a trailing ';'; then the rest of the string is the key.
				if (iPoz == -1)
				{
					iPoz = p_strKonfiguracja.Length;
					m_strKlucz = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
					p_strKonfiguracja = "";
				}
				else
				{
					m_strKlucz = p_strKonfiguracja.Substring(strTest.Length, iPoz - strTest.Length);
					iPoz += 1;
					p_strKonfiguracja = p_strKonfiguracja.Substring(iPoz, p_strKonfiguracja.Length - iPoz);
				}
			}
			catch (Exception ex)
			{
				Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się odczytać konfiguracji połączenia"));
				return false;
			}
			return true;
		}

		public static void UsunPlik()
		{
			konfiguracja.mUsunPlik();
		}

		/// <summary>
		/// Saves the current in-memory values without showing the dialog; the bool result is
		/// discarded.
		/// </summary>
		public static void ZapiszPlik()
		{
			konfiguracja.ZapiszKonfiguracjeDoPliku();
		}
	}
}
