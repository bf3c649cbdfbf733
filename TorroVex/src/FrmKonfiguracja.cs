/*
 * Windows Forms dialog for editing the settings of a data transfer service: the local SQL server
 * login, the workstation type and number, the log detail level, whether transactional and
 * dictionary data are sent, the remote SQL, remoting and file exchange targets, twelve
 * hour-and-frequency schedule slots, and a grid of target servers. A caller writes each setting
 * through a public property before showing the form and reads it back afterwards. Most properties
 * pass straight through to a control, so the form keeps little state of its own. The two passwords
 * are the exception: they are held in private strings, and their boxes are blanked whenever a
 * value is assigned. mUstawJezyk swaps every caption and both combo item lists between Polish and
 * English, and new grid rows come from a child dialog.
 */
namespace TorroVex
{
	public partial class FrmKonfiguracja : System.Windows.Forms.Form
	{
		/// <summary>
		/// When true, the next read of Haslo replaces the cached password with the text of tbHaslo,
		/// and that read sets the flag back to false.
		/// </summary>
		private bool m_bCzyWpisywalemH;
		/// <summary>
		/// Backs WDTCzyZablokowany. No control shows this value, so the property only returns what
		/// the caller assigned.
		/// </summary>
		private bool m_bCzyZablokowany;
		/// <summary>
		/// Same role as m_bCzyWpisywalemH, but for WDTHaslo and tbInterfejsSQLHaslo.
		/// </summary>
		private bool m_bCzyWpisywalemWDTH;
		private System.ComponentModel.IContainer components;
		private Kontrolki.PanPanel panPanel1;
		private Kontrolki.PanPanel panPanel2;
		private Kontrolki.BtnButton btnEN;
		private Kontrolki.BtnButton btnPL;
		private Kontrolki.BtnButton btnAnuluj;
		private Kontrolki.BtnButton btnOK;
		private Kontrolki.GbGroupBox gbSerwerLokalny;
		private Kontrolki.GbGroupBox gbWysylajDaneSlownikowe;
		private Kontrolki.GbGroupBox gbWysylajDaneTransakcyjne;
		private Kontrolki.CbeComboBoxEdit cbeBazaDanych;
		private Kontrolki.CbeComboBoxEdit cbeSerwer;
		private Kontrolki.LLabel lBazaDanych;
		private Kontrolki.LLabel lHaslo;
		private Kontrolki.LLabel lUzytkownik;
		private Kontrolki.LLabel lSerwer;
		private System.Windows.Forms.TextBox tbHaslo;
		private Kontrolki.TbTextBox tbUzytkownik;
		private Kontrolki.ChCheckBox chWysylajDaneTransakcyjne;
		private Kontrolki.PanPanel panInterfejsRemoting;
		private Kontrolki.TbTextBox tbInterfejsRemotingAdres;
		private Kontrolki.LLabel lInterfejsRemotingKlucz;
		private Kontrolki.LLabel lInterfejsRemotingPort;
		private Kontrolki.LLabel lInterfejsRemotingAdres;
		private System.Windows.Forms.TextBox tbInterfejsRemotingKlucz;
		private Kontrolki.ChCheckBox chWysylajDaneSlownikowe;
		private Kontrolki.PanPanel panInterfejsPlikowy;
		private Kontrolki.BtnButton btnInterfejsPlikowyKatalog;
		private Kontrolki.TbTextBox tbInterfejsPlikowyKatalog;
		private Kontrolki.LLabel lInterfejsPlikowyKatalog;
		private Kontrolki.BtnButton btnWysylajDaneUsun;
		private Kontrolki.BtnButton btnWysylajDaneEdytuj;
		private Kontrolki.BtnButton btnWysylajDaneDodaj;
		private Kontrolki.DDDataGridDokument ddWysylajDane;
		private DevExpress.XtraGrid.Views.Grid.GridView gvWysylajDane;
		/// <summary>
		/// numCzestotliwosc and dtGodzina form the first of twelve schedule slots. The controls
		/// numbered 2 to 12 form the rest, and each hour box is paired with the frequency box of
		/// the same number.
		/// </summary>
		private Kontrolki.NumNumeric numCzestotliwosc;
		private Kontrolki.LLabel lCzestotliwosc;
		private Kontrolki.ChCheckBox chSprawdzajZgodnoscBaz;
		private Kontrolki.NumNumeric numInterfejsRemotingPort;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private DevExpress.XtraGrid.Columns.GridColumn gcolNazwa;
		private DevExpress.XtraGrid.Columns.GridColumn gcolOpis;
		private Kontrolki.BtnButton btnUruchomSerwis;
		private Kontrolki.BtnButton btnZatrzymajSerwis;
		private Kontrolki.LLabel lGodzina;
		private Kontrolki.DtDateBoxGodzina dtGodzina;
		private Kontrolki.NumNumeric numIDStanowiska;
		private Kontrolki.CbComboBox cbRodzajStanowiska;
		private Kontrolki.LLabel lIDStanowiska;
		private Kontrolki.LLabel lRodzajStanowiska;
		private Kontrolki.CbComboBox cbLogPoziomSzczegolow;
		private Kontrolki.LLabel lLogPoziomSzczegolow;
		private System.Windows.Forms.TableLayoutPanel tlpTransfer;
		private Kontrolki.NumNumeric numCzestotliwosc10;
		private Kontrolki.NumNumeric numCzestotliwosc9;
		private Kontrolki.NumNumeric numCzestotliwosc8;
		private Kontrolki.NumNumeric numCzestotliwosc7;
		private Kontrolki.NumNumeric numCzestotliwosc6;
		private Kontrolki.DtDateBoxGodzina dtGodzina10;
		private Kontrolki.NumNumeric numCzestotliwosc5;
		private Kontrolki.DtDateBoxGodzina dtGodzina9;
		private Kontrolki.NumNumeric numCzestotliwosc4;
		private Kontrolki.DtDateBoxGodzina dtGodzina8;
		private Kontrolki.NumNumeric numCzestotliwosc3;
		private Kontrolki.DtDateBoxGodzina dtGodzina7;
		private Kontrolki.NumNumeric numCzestotliwosc2;
		private Kontrolki.DtDateBoxGodzina dtGodzina2;
		private Kontrolki.DtDateBoxGodzina dtGodzina6;
		private Kontrolki.DtDateBoxGodzina dtGodzina3;
		private Kontrolki.DtDateBoxGodzina dtGodzina5;
		private Kontrolki.DtDateBoxGodzina dtGodzina4;
		private Kontrolki.DtDateBoxGodzina dtGodzina12;
		private Kontrolki.NumNumeric numCzestotliwosc12;
		private Kontrolki.DtDateBoxGodzina dtGodzina11;
		private Kontrolki.NumNumeric numCzestotliwosc11;
		private Kontrolki.CbeComboBoxEdit cbeInterfejsSQLBazaDanych;
		private Kontrolki.CbeComboBoxEdit cbeInterfejsSQLSerwer;
		private Kontrolki.LLabel lInterfejsSQLBazaDanych;
		private Kontrolki.LLabel lInterfejsSQLHaslo;
		private Kontrolki.LLabel lInterfejsSQLUzytkownik;
		private Kontrolki.LLabel lInterfejsSQLSerwer;
		private System.Windows.Forms.TextBox tbInterfejsSQLHaslo;
		private Kontrolki.TbTextBox tbInterfejsSQLUzytkownik;

		public string Serwer
		{
			// Reads EditValue through ToString, so a null EditValue throws instead of giving an
			// empty string. BazaDanych, WDTSerwer and WDTBazaDanych behave the same way.
			get { return cbeSerwer.EditValue.ToString(); }
			set { cbeSerwer.EditValue = value; }
		}

		public string Uzytkownik
		{
			get { return tbUzytkownik.Text; }
			set { tbUzytkownik.Text = value; }
		}

		public string Haslo
		{
			get
			{
				// The box is not consulted until the flag is raised. Text typed into tbHaslo is
				// returned only after that; it then becomes the cached value, and the flag drops
				// back to false.
				if (m_bCzyWpisywalemH)
				{
					m_strH = tbHaslo.Text;
					m_bCzyWpisywalemH = false;
				}
				return m_strH;
			}
			set
			{
				m_strH = value;
				// The box is blanked so the assigned password is never displayed. The value lives
				// only in m_strH, and later reads return it unchanged for as long as the flag
				// stays false.
				tbHaslo.Text = string.Empty;
			}
		}

		public string BazaDanych
		{
			get { return cbeBazaDanych.EditValue.ToString(); }
			set { cbeBazaDanych.EditValue = value; }
		}

		public EnumTypStanowiska TypStanowiska
		{
			// metsPodajTypStanowiska turns the selected position, not the shown text, into the
			// enum, so the result does not depend on the current language.
			get { return metsPodajTypStanowiska(cbRodzajStanowiska.ItemIndex); }
			set
			{
				int iIndeks = miPodajIndeksStanowiska(value);
				try
				{
					// Selects by item text from the list currently bound, so the same index picks
					// "Lokal" in Polish and "Local" in English. An index outside the array, or a
					// data source that is not a string array, raises an exception. The empty catch
					// swallows it and the previous selection stays in place.
					cbRodzajStanowiska.EditValue = ((string[])cbRodzajStanowiska.Properties.DataSource)[iIndeks];
				}
				catch
				{ }
			}
		}

		public int NrStanowiska
		{
			get { return (int)numIDStanowiska.Value; }
			set { numIDStanowiska.Value = value; }
		}

		public EnumLogPoziomSzczegolow LogPoziomSzczegolow
		{
			// Casts the raw position to the enum. With nothing selected the value is -1, which
			// need not match any named member.
			get { return (EnumLogPoziomSzczegolow)cbLogPoziomSzczegolow.ItemIndex; }
			set
			{
				int iIndeks = (int)value;
				string[] astrPoziomy = (string[])cbLogPoziomSzczegolow.Properties.DataSource;
				// Out-of-range values are ignored rather than thrown. With three levels only 0, 1
				// and 2 select anything; for example, 2 selects "All events" under English
				// captions.
				if (iIndeks >= 0 && iIndeks < astrPoziomy.Length)
					cbLogPoziomSzczegolow.EditValue = astrPoziomy[iIndeks];
			}
		}

		public bool WysylajDaneTransakcyjne
		{
			get { return chWysylajDaneTransakcyjne.Checked; }
			set { chWysylajDaneTransakcyjne.Checked = value; }
		}

		public EnumRodzajInterfejsu WDTRodzajInterfejsu
		{
			// Read-only and fixed: whatever is chosen on the form, the transactional transfer is
			// reported as using the SQL interface.
			get { return EnumRodzajInterfejsu.SQL; }
		}

		public bool WDTSprawdzajZgodnoscBaz
		{
			get { return chSprawdzajZgodnoscBaz.Checked; }
			set { chSprawdzajZgodnoscBaz.Checked = value; }
		}

		public bool WDTCzyZablokowany
		{
			get { return m_bCzyZablokowany; }
			set { m_bCzyZablokowany = value; }
		}

		public string WDTSerwer
		{
			get { return cbeInterfejsSQLSerwer.EditValue.ToString(); }
			set { cbeInterfejsSQLSerwer.EditValue = value; }
		}

		public string WDTUzytkownik
		{
			get { return tbInterfejsSQLUzytkownik.Text; }
			set { tbInterfejsSQLUzytkownik.Text = value; }
		}

		public string WDTHaslo
		{
			get
			{
				if (m_bCzyWpisywalemWDTH)
				{
					m_strWDTH = tbInterfejsSQLHaslo.Text;
					m_bCzyWpisywalemWDTH = false;
				}
				return m_strWDTH;
			}
			set
			{
				m_strWDTH = value;
				tbInterfejsSQLHaslo.Text = string.Empty;
			}
		}

		public string WDTBazaDanych
		{
			get { return cbeInterfejsSQLBazaDanych.EditValue.ToString(); }
			set { cbeInterfejsSQLBazaDanych.EditValue = value; }
		}

		public string WDTAdres
		{
			get { return tbInterfejsRemotingAdres.Text; }
			set { tbInterfejsRemotingAdres.Text = value; }
		}

		public short WDTPort
		{
			// Carried in a short: ports above 32767 keep their 16 bits and appear as negative values.
			get { return unchecked((short)(ushort)numInterfejsRemotingPort.Value); }
			// Reverses the getter, so a port survives a write followed by a read. For example, a
			// box value of 40000 reads as -25536, and writing -25536 back sets the box to 40000.
			set { numInterfejsRemotingPort.Value = unchecked((ushort)value); }
		}

		public string WDTKlucz
		{
			get { return tbInterfejsRemotingKlucz.Text; }
			set { tbInterfejsRemotingKlucz.Text = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji
		{
			// Unboxes EditValue, which must hold a DateTime; a null or other value makes the
			// getter throw. The eleven numbered hour properties below follow the same rule.
			get { return (System.DateTime)dtGodzina.EditValue; }
			set { dtGodzina.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji2
		{
			get { return (System.DateTime)dtGodzina2.EditValue; }
			set { dtGodzina2.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji3
		{
			get { return (System.DateTime)dtGodzina3.EditValue; }
			set { dtGodzina3.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji4
		{
			get { return (System.DateTime)dtGodzina4.EditValue; }
			set { dtGodzina4.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji5
		{
			get { return (System.DateTime)dtGodzina5.EditValue; }
			set { dtGodzina5.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji6
		{
			get { return (System.DateTime)dtGodzina6.EditValue; }
			set { dtGodzina6.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji7
		{
			get { return (System.DateTime)dtGodzina7.EditValue; }
			set { dtGodzina7.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji8
		{
			get { return (System.DateTime)dtGodzina8.EditValue; }
			set { dtGodzina8.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji9
		{
			get { return (System.DateTime)dtGodzina9.EditValue; }
			set { dtGodzina9.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji10
		{
			get { return (System.DateTime)dtGodzina10.EditValue; }
			set { dtGodzina10.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji11
		{
			get { return (System.DateTime)dtGodzina11.EditValue; }
			set { dtGodzina11.EditValue = value; }
		}

		public System.DateTime WDTGodzinaKomunikacji12
		{
			get { return (System.DateTime)dtGodzina12.EditValue; }
			set { dtGodzina12.EditValue = value; }
		}

		public int WDTCzestotliwoscKomunikacji
		{
			// Pairs with the WDTGodzinaKomunikacji property of the same number. The label for this
			// column gives the frequency in minutes.
			get { return (int)numCzestotliwosc.Value; }
			set { numCzestotliwosc.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji2
		{
			get { return (int)numCzestotliwosc2.Value; }
			set { numCzestotliwosc2.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji3
		{
			get { return (int)numCzestotliwosc3.Value; }
			set { numCzestotliwosc3.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji4
		{
			get { return (int)numCzestotliwosc4.Value; }
			set { numCzestotliwosc4.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji5
		{
			get { return (int)numCzestotliwosc5.Value; }
			set { numCzestotliwosc5.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji6
		{
			get { return (int)numCzestotliwosc6.Value; }
			set { numCzestotliwosc6.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji7
		{
			get { return (int)numCzestotliwosc7.Value; }
			set { numCzestotliwosc7.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji8
		{
			get { return (int)numCzestotliwosc8.Value; }
			set { numCzestotliwosc8.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji9
		{
			get { return (int)numCzestotliwosc9.Value; }
			set { numCzestotliwosc9.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji10
		{
			get { return (int)numCzestotliwosc10.Value; }
			set { numCzestotliwosc10.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji11
		{
			get { return (int)numCzestotliwosc11.Value; }
			set { numCzestotliwosc11.Value = value; }
		}

		public int WDTCzestotliwoscKomunikacji12
		{
			get { return (int)numCzestotliwosc12.Value; }
			set { numCzestotliwosc12.Value = value; }
		}

		public string WDTKatalogWymiany
		{
			get { return tbInterfejsPlikowyKatalog.Text; }
			set { tbInterfejsPlikowyKatalog.Text = value; }
		}

		public bool WysylajDaneSlownikowe
		{
			get { return chWysylajDaneSlownikowe.Checked; }
			set { chWysylajDaneSlownikowe.Checked = value; }
		}

		public System.Collections.Generic.List<KonfiguracjaSerwera> WDSSerwery
		{
			// Returns the grid's own bound list, not a copy, so rows added by
			// btnWysylajDaneDodaj_Click appear in the list the caller reads back. The cast throws
			// if DataSource holds an object of any other type.
			get { return (System.Collections.Generic.List<KonfiguracjaSerwera>)ddWysylajDane.DataSource; }
			set { ddWysylajDane.DataSource = value; }
		}

		/// <summary>
		/// Current caption language. It is passed to the child dialog so that dialog opens in the
		/// same language.
		/// </summary>
		private string m_strJezyk = "PL";
		private SQLServer sqlSerwer = new SQLServer();
		/// <summary>
		/// Cached passwords for Haslo and WDTHaslo. They start empty, so a read before any
		/// assignment or typing returns an empty string.
		/// </summary>
		private string m_strH = string.Empty;
		private string m_strWDTH = string.Empty;

		public FrmKonfiguracja()
		{
			// The controls must exist before any caption or list is set, so this call comes first.
			InitializeComponent();
			// Any exception in these steps is swallowed. A failure partway through leaves the
			// remaining defaults unset, but the form still opens.
			try
			{
				// Fills both combo item lists. Without them, the ItemIndex assignments that follow
				// would have nothing to select.
				mUstawJezyk(m_strJezyk);
				cbRodzajStanowiska.ItemIndex = 0;
				// Runs both checkbox handlers once, with a null sender, so whatever they do on a
				// change also applies to the initial checkbox state.
				chWysylajDaneTransakcyjne_CheckedChanged(null, System.EventArgs.Empty);
				chWysylajDaneSlownikowe_CheckedChanged(null, System.EventArgs.Empty);
				// Sets the log level to its second entry, "Tylko błedy" in Polish or "Errors only"
				// in English.
				cbLogPoziomSzczegolow.ItemIndex = 1;
			}
			catch
			{ }
		}

		void mUstawJezyk(string p_strJezyk)
		{
			// Upper-casing makes "en" and "EN" equal. Any text other than EN falls through to the
			// Polish default branch.
			m_strJezyk = p_strJezyk.ToUpper();
			// Both selections are saved before the item lists are replaced and restored
			// afterwards, so switching language keeps the chosen position. This relies on each
			// language's lists holding the same three entries in the same order.
			int iLokalizacjaIndeks = cbRodzajStanowiska.ItemIndex;
			int iLogPoziomSzczegolowIndeks = cbLogPoziomSzczegolow.ItemIndex;
			switch (m_strJezyk)
			{
				case "EN":
					btnOK.Text = "Save";
					btnAnuluj.Text = "Cancel";
					lInterfejsSQLBazaDanych.Text = "Database name";
					lInterfejsSQLHaslo.Text = "Password";
					lInterfejsSQLUzytkownik.Text = "User name";
					lInterfejsSQLSerwer.Text = "Server";
					lInterfejsRemotingKlucz.Text = "Encryption key";
					lInterfejsRemotingPort.Text = "Port";
					lInterfejsRemotingAdres.Text = "Address";
					lInterfejsPlikowyKatalog.Text = "Directory";
					lGodzina.Text = "Hour [hh:mm]";
					lCzestotliwosc.Text = "Frequency [min]";
					chSprawdzajZgodnoscBaz.Text = "Check database schemata match";
					lIDStanowiska.Text = "Current's location No";
					lRodzajStanowiska.Text = "Current's location type";
					Text = "ZALTARENSerwis - Settings";
					cbRodzajStanowiska.Properties.DataSource = new string[] { "Main location", "Local", "Workstation" };
					lSerwer.Text = "Server";
					lUzytkownik.Text = "User name";
					lHaslo.Text = "Password";
					lBazaDanych.Text = "Database name";
					gbSerwerLokalny.Text = "Local server";
					gbWysylajDaneTransakcyjne.Text = "Transfer transactional data";
					chWysylajDaneTransakcyjne.Text = "Send transactional data/receive dictionary data";
					gbWysylajDaneSlownikowe.Text = "Transfer dictionary data";
					chWysylajDaneSlownikowe.Text = "Send dictionary data/receive transactional data";
					btnWysylajDaneDodaj.Text = "Add";
					btnWysylajDaneEdytuj.Text = "Edit";
					btnWysylajDaneUsun.Text = "Delete";
					gcolNazwa.Caption = "Name";
					gcolOpis.Caption = "Description";
					gvWysylajDane.ViewCaption = "Send the data to the following servers";
					btnZatrzymajSerwis.Text = "Stop service";
					btnUruchomSerwis.Text = "Start service";
					lLogPoziomSzczegolow.Text = "Log details";
					cbLogPoziomSzczegolow.Properties.DataSource = new string[] { "None", "Errors only", "All events" };
					break;
				default:
					btnOK.Text = "Zapisz";
					btnAnuluj.Text = "Anuluj";
					lInterfejsSQLBazaDanych.Text = "Nazwa bazy";
					lInterfejsSQLHaslo.Text = "Hasło użytkownika";
					lInterfejsSQLUzytkownik.Text = "Nazwa użytkownika";
					lInterfejsSQLSerwer.Text = "Nazwa serwera";
					lInterfejsRemotingKlucz.Text = "Klucz szyfrujący";
					lInterfejsRemotingPort.Text = "Port";
					lInterfejsRemotingAdres.Text = "Adres";
					lInterfejsPlikowyKatalog.Text = "Katalog wymiany";
					lGodzina.Text = "Godzina komunikacji [hh:mm]";
					lCzestotliwosc.Text = "Częstotliwość komunikacji [min]";
					chSprawdzajZgodnoscBaz.Text = "Sprawdzaj, czy schematy baz danych pasują";
					lIDStanowiska.Text = "Numer bieżącej lokalizacji";
					lRodzajStanowiska.Text = "Rodzaj bieżącej lokalizacji";
					Text = "ZALTARENSerwis - Konfiguracja";
					cbRodzajStanowiska.Properties.DataSource = new string[] { "Centrala", "Lokal", "Stanowisko" };
					lSerwer.Text = "Nazwa serwera";
					lUzytkownik.Text = "Nazwa użytkownik";
					lHaslo.Text = "Hasło użytkownika";
					lBazaDanych.Text = "Nazwa bazy";
					gbSerwerLokalny.Text = "Serwer lokalny";
					gbWysylajDaneTransakcyjne.Text = "Wysyłka danych transakcyjnych";
					chWysylajDaneTransakcyjne.Text = "Wysyłaj dane transakcyjne/pobieraj dane słownikowe";
					gbWysylajDaneSlownikowe.Text = "Wysyłka danych słownikowych";
					chWysylajDaneSlownikowe.Text = "Wysyłaj dane słownikowe/pobieraj dane transakcyjne";
					btnWysylajDaneDodaj.Text = "Dodaj";
					btnWysylajDaneEdytuj.Text = "Edytuj";
					btnWysylajDaneUsun.Text = "Usuń";
					gcolNazwa.Caption = "Nazwa";
					gcolOpis.Caption = "Opis";
					gvWysylajDane.ViewCaption = "Wysyłaj dane do następujących serwerów";
					btnZatrzymajSerwis.Text = "Zatrzymaj usługę";
					btnUruchomSerwis.Text = "Uruchom usługę";
					lLogPoziomSzczegolow.Text = "Zapisuj w logu";
					cbLogPoziomSzczegolow.Properties.DataSource = new string[] { "Nic", "Tylko błedy", "Wszystkie zdarzenia" };
					break;
			}
			cbRodzajStanowiska.ItemIndex = iLokalizacjaIndeks;
			cbLogPoziomSzczegolow.ItemIndex = iLogPoziomSzczegolowIndeks;
		}

		private void btnPL_Click(object sender, System.EventArgs e)
		{
			// Both language buttons only call mUstawJezyk. Entered values stay as they are,
			// because only captions and list texts change and the combo positions are restored.
			mUstawJezyk("PL");
		}

		private void btnEN_Click(object sender, System.EventArgs e)
		{
			mUstawJezyk("EN");
		}

		private void btnWysylajDaneDodaj_Click(object sender, System.EventArgs e)
		{
			// A new entry is created on each click. The child dialog fills it, and it is added to
			// the grid only if the dialog ends with OK, so Cancel discards it.
			KonfiguracjaSerwera konfiguracja = new KonfiguracjaSerwera();
			FrmKonfiguracjaWysylkaDanych frm = new FrmKonfiguracjaWysylkaDanych(m_strJezyk);
			mInicjalizujFrmKonfiguracjaWysylkaDanych(frm, konfiguracja);
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Copies the dialog's fields into the entry before it joins the bound list. The
				// grid's DataSource must already be a List<KonfiguracjaSerwera>, as assigned
				// through WDSSerwery, or the cast on the next line fails.
				mOdczytajFrmKonfiguracjaWysylkaDanych(frm, konfiguracja);
				((System.Collections.Generic.List<KonfiguracjaSerwera>)ddWysylajDane.DataSource).Add(konfiguracja);
				// A plain List does not notify the grid of additions, so the grid is refreshed
				// explicitly to show the new row.
				ddWysylajDane.RefreshDataSource();
			}
		}
	}
}
