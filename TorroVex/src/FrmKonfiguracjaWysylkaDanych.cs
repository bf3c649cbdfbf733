/*
 * A settings dialog for how this program exchanges data with a remote server. Each public property
 * reads from or writes to one control, so a caller fills the properties, shows the form modally
 * and reads them back after Save (DialogResult.OK) or Cancel. The interface radio buttons switch
 * which connection panel is visible. The server and database combo buttons fill their lists
 * through one shared SQLServer instance. The password is not read from its box directly: it is
 * cached in a field and replaced by the box text only after a key press.
 */
using System;
using System.Windows.Forms;

namespace TorroVex
{
  public partial class FrmKonfiguracjaWysylkaDanych : Form
  {
    public FrmKonfiguracjaWysylkaDanych(string p_strKod)
    {
      InitializeComponent();
      // Must run before the ItemIndex assignment below, because it is what gives
      // cbRodzajStanowiska its DataSource.
      mUstawJezyk(p_strKod);

      // Called by hand with a null sender so panel visibility matches the radio button checked in
      // the designer (SQL) before the form is shown; the handler ignores its arguments.
      rbInterfejs_CheckedChanged(null, EventArgs.Empty);
      cbRodzajStanowiska.ItemIndex = 0;
    }

    /// <summary>
    /// Shared by both ButtonPressed handlers. The database handler sets its connection parameters
    /// before loading, and each handler then reads the list that its own load call filled.
    /// </summary>
    private SQLServer sqlSerwer = new SQLServer();

    #region --- Metody prywatne ---

    /// <summary>
    /// Anything that upper-cases to "EN" selects English, so "en" and "En" also do. Every other
    /// code, including an empty string, selects Polish. A null code throws on ToUpper. Both
    /// branches replace the combo's DataSource with a two-item string array, which the
    /// TypStanowiska setter depends on.
    /// </summary>
    private void mUstawJezyk(string p_strKod)
    {
      switch (p_strKod.ToUpper())
      {
        case "EN":
          this.lNazwa.Text = "Name";
          this.chCzyZablokowany.Text = "Temporary synchronization block";
          this.btnOK.Text = "Save";
          this.btnAnuluj.Text = "Cancel";
          this.gbKonfiguracja.Text = "Local server";
          this.gbRodzajInterfejsu.Text = "Interface";
          this.rbInterfejsRemoting.Text = "SQL Remote";
          this.rbInterfejsSQL.Text = "SQL";
          this.rbInterfejsPlikowy.Text = "File";
          this.lInterfejsSQLBazaDanych.Text = "Database name";
          this.lInterfejsSQLHaslo.Text = "Password";
          this.lInterfejsSQLUzytkownik.Text = "User name";
          this.lInterfejsSQLSerwer.Text = "Server";
          this.lInterfejsRemotingKlucz.Text = "Encryption key";
          this.lInterfejsRemotingPort.Text = "Port";
          this.lInterfejsRemotingAdres.Text = "Address";
          this.lInterfejsPlikowyKatalog.Text = "Directory";
          this.lGodzina.Text = "Hour [hh:mm]";
          this.lCzestotliwosc.Text = "Frequency [min]";
          this.chSprawdzajZgodnoscBaz.Text = "Check database schemata match";
          this.lIDStanowiska.Text = "Current's location No";
          this.lRodzajStanowiska.Text = "Current's location type";
          this.Text = "Remote server settings";
          cbRodzajStanowiska.Properties.DataSource = new string[] {"Local", "Workstation"};
          break;
        default:
          this.lNazwa.Text = "Nazwa";
          this.chCzyZablokowany.Text = "Tymczasowo zablokowany w synchronizacji";
          this.btnOK.Text = "Zapisz";
          this.btnAnuluj.Text = "Anuluj";
          this.gbKonfiguracja.Text = "Lokalny serwer";
          this.gbRodzajInterfejsu.Text = "Interfejs";
          this.rbInterfejsRemoting.Text = "SQL Remoting";
          this.rbInterfejsSQL.Text = "SQL";
          this.rbInterfejsPlikowy.Text = "Plikowy";
          this.lInterfejsSQLBazaDanych.Text = "Nazwa bazy";
          this.lInterfejsSQLHaslo.Text = "Hasło użytkownika";
          this.lInterfejsSQLUzytkownik.Text = "Nazwa użytkownika";
          this.lInterfejsSQLSerwer.Text = "Nazwa serwera";
          this.lInterfejsRemotingKlucz.Text = "Klucz szyfrujący";
          this.lInterfejsRemotingPort.Text = "Port";
          this.lInterfejsRemotingAdres.Text = "Adres";
          this.lInterfejsPlikowyKatalog.Text = "Katalog wymiany";
          this.lGodzina.Text = "Godzina komunikacji [hh:mm]";
          this.lCzestotliwosc.Text = "Częstotliwość komunikacji [min]";
          this.chSprawdzajZgodnoscBaz.Text = "Sprawdzaj, czy schematy baz danych pasują";
          this.lIDStanowiska.Text = "Numer bieżącej lokalizacji";
          this.lRodzajStanowiska.Text = "Rodzaj bieżącej lokalizacji";
          this.Text = "Konfiguracja zdalnego serwera";
          cbRodzajStanowiska.Properties.DataSource = new string[] {"Lokal", "Stanowisko"};
          break;
      }
    }

    /// <summary>
    /// Wired to all three radio buttons, so a change in any of them recomputes all three panels.
    /// Exactly one panel ends up visible, matching the checked button.
    /// </summary>
    private void rbInterfejs_CheckedChanged(object sender, EventArgs e)
    {
      panInterfejsPlikowy.Visible = this.rbInterfejsPlikowy.Checked;
      panInterfejsRemoting.Visible = this.rbInterfejsRemoting.Checked;
      panInterfejsSQL.Visible = this.rbInterfejsSQL.Checked;
    }

    /// <summary>
    /// Combo positions are zero-based while the enum values used start at one, so index 0 maps to
    /// value 1 and index 1 to value 2.
    /// </summary>
    EnumTypStanowiska metsPodajTypStanowiska(int p_iIndeks)
    {
      return (EnumTypStanowiska)(p_iIndeks + 1);
    }

    /// <summary>
    /// Inverse of metsPodajTypStanowiska. An enum value of 0 gives -1, which the TypStanowiska
    /// setter treats as the first item.
    /// </summary>
    int miPodajIndeksStanowiska(EnumTypStanowiska p_etsTypStanowiska)
    {
      return (int)p_etsTypStanowiska - 1;
    }

    #endregion

    #region --- Właściwości publiczne ---

    public bool CzyZablokowany
    {
      get { return chCzyZablokowany.Checked; }
      set { chCzyZablokowany.Checked = value; }
    }

    public string Nazwa
    {
      get { return this.tbNazwa.Text; }
      set { this.tbNazwa.Text = value; }
    }

    public EnumRodzajInterfejsu RodzajInterfejsu
    {
      get
      {        
        return EnumRodzajInterfejsu.SQL;
      }
      set
      {
        rbInterfejsSQL.Checked = true;
      }
    }

    public EnumTypStanowiska TypStanowiska
    {
      get
      {
        return metsPodajTypStanowiska(cbRodzajStanowiska.ItemIndex);
      }
      set
      {
        int iIndeks = miPodajIndeksStanowiska(value);
        // Selects by item text from the current language's DataSource array. A negative index
        // falls back to item 0. An index of 2 or more is outside the two-item array and throws
        // IndexOutOfRangeException.
        cbRodzajStanowiska.EditValue = ((string[])cbRodzajStanowiska.Properties.DataSource)[(iIndeks >= 0) ? iIndeks : 0];
      }
    }

    public bool SprawdzajZgodnoscBaz
    {
      get { return chSprawdzajZgodnoscBaz.Checked; }
      set { chSprawdzajZgodnoscBaz.Checked = value; }
    }

    public int NrStanowiska
    {
      // The editor holds a decimal; the cast drops any fraction.
      get { return (int)numIDStanowiska.Value; }
      set { numIDStanowiska.Value = value; }
    }

    public string Serwer
    {
      // Convert.ToString turns a null EditValue into an empty string. The database handler relies
      // on this when it checks Length.
      get { return Convert.ToString(this.cbeInterfejsSQLSerwer.EditValue); }
      set { this.cbeInterfejsSQLSerwer.EditValue = value; }
    }

    public string Uzytkownik
    {
      get { return this.tbInterfejsSQLUzytkownik.Text; }
      set { this.tbInterfejsSQLUzytkownik.Text = value; }
    }

    /// <summary>
    /// Holds the password last set by the caller, or last committed from the box. It is kept apart
    /// from the box, so a stored password is never shown in the form.
    /// </summary>
    private string m_strH = string.Empty;
    /// <summary>
    /// Set by the KeyPress handlers. While true, the next read of Haslo replaces the cached
    /// password with the box text.
    /// </summary>
    private bool m_bWpisywalemH = false;
    public string Haslo
    {
      get
      {
        // If nothing was typed since the last read or set, the cached value is returned unchanged.
        // For example, a password set to "x" and never touched reads back as "x" even though the
        // box is empty.
        if (m_bWpisywalemH)
        {          
          m_strH = tbInterfejsSQLHaslo.Text;
          m_bWpisywalemH = false;
        }

        return m_strH;
      }
      set
      {
        // The box is cleared rather than filled. The user sees an empty field, and the stored
        // value survives unless they type.
        m_strH = value;
        tbInterfejsSQLHaslo.Text = string.Empty;
      }
    }

    public string BazaDanych
    {
      // Unlike Serwer, this calls ToString on EditValue directly, so reading it requires a
      // non-null value in the database combo.
      get { return this.cbeInterfejsSQLBazaDanych.EditValue.ToString(); }
      set { this.cbeInterfejsSQLBazaDanych.EditValue = value; }
    }

    public string Adres
    {
      get { return this.tbInterfejsRemotingAdres.Text; }
      set { this.tbInterfejsRemotingAdres.Text = value; }
    }

    public short Port
    {
      // The control allows 1024 to 65535, but a short holds only up to 32767, so larger ports such
      // as 40000 are carried as the same 16 bits and appear here as negative values.
      get { return unchecked((short)(ushort)this.numInterfejsRemotingPort.Value); }
      set { this.numInterfejsRemotingPort.Value = unchecked((ushort)value); }
    }

    public string Klucz
    {
      get { return tbInterfejsRemotingKlucz.Text; }
      set { tbInterfejsRemotingKlucz.Text = value; }
    }

    public DateTime GodzinaKomunikacji
    {
      // EditValue starts as null in the designer. Unboxing null to DateTime throws, so a caller
      // must assign this property before reading it. The same holds for GodzinaKomunikacji2
      // through 12.
      get { return (DateTime)this.dtGodzina.EditValue; }
      set { this.dtGodzina.EditValue = value; }
    }

    public DateTime GodzinaKomunikacji2
    {
      get { return (DateTime)this.dtGodzina2.EditValue; }
      set { this.dtGodzina2.EditValue = value; }
    }

    public DateTime GodzinaKomunikacji3
    {
      get { return (DateTime)this.dtGodzina3.EditValue; }
      set { this.dtGodzina3.EditValue = value; }
    }

    public DateTime GodzinaKomunikacji4
    {
      get { return (DateTime)this.dtGodzina4.EditValue; }
      set { this.dtGodzina4.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji5
    {
      get { return (DateTime)this.dtGodzina5.EditValue; }
      set { this.dtGodzina5.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji6
    {
      get { return (DateTime)this.dtGodzina6.EditValue; }
      set { this.dtGodzina6.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji7
    {
      get { return (DateTime)this.dtGodzina7.EditValue; }
      set { this.dtGodzina7.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji8
    {
      get { return (DateTime)this.dtGodzina8.EditValue; }
      set { this.dtGodzina8.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji9
    {
      get { return (DateTime)this.dtGodzina9.EditValue; }
      set { this.dtGodzina9.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji10
    {
      get { return (DateTime)this.dtGodzina10.EditValue; }
      set { this.dtGodzina10.EditValue = value; }
    }
    
    public DateTime GodzinaKomunikacji11
    {
      get { return (DateTime)this.dtGodzina11.EditValue; }
      set { this.dtGodzina11.EditValue = value; }
    }

    public DateTime GodzinaKomunikacji12
    {
      get { return (DateTime)this.dtGodzina12.EditValue; }
      set { this.dtGodzina12.EditValue = value; }
    }

    public int CzestotliwoscKomunikacji
    {
      // The decimal from the editor is truncated to int; the editor's own MaxValue and integer
      // mask limit what the user can enter. The numbered variants below behave the same way for
      // their own editors.
      get { return (int)this.numCzestotliwosc.Value; }
      set { this.numCzestotliwosc.Value = value; }
    }

    public int CzestotliwoscKomunikacji2
    {
      get { return (int)this.numCzestotliwosc2.Value; }
      set { this.numCzestotliwosc2.Value = value; }
    }

    public int CzestotliwoscKomunikacji3
    {
      get { return (int)this.numCzestotliwosc3.Value; }
      set { this.numCzestotliwosc3.Value = value; }
    }

    public int CzestotliwoscKomunikacji4
    {
      get { return (int)this.numCzestotliwosc4.Value; }
      set { this.numCzestotliwosc4.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji5
    {
      get { return (int)this.numCzestotliwosc5.Value; }
      set { this.numCzestotliwosc5.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji6
    {
      get { return (int)this.numCzestotliwosc6.Value; }
      set { this.numCzestotliwosc6.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji7
    {
      get { return (int)this.numCzestotliwosc7.Value; }
      set { this.numCzestotliwosc7.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji8
    {
      get { return (int)this.numCzestotliwosc8.Value; }
      set { this.numCzestotliwosc8.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji9
    {
      get { return (int)this.numCzestotliwosc9.Value; }
      set { this.numCzestotliwosc9.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji10
    {
      get { return (int)this.numCzestotliwosc10.Value; }
      set { this.numCzestotliwosc10.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji11
    {
      get { return (int)this.numCzestotliwosc11.Value; }
      set { this.numCzestotliwosc11.Value = value; }
    }
    
    public int CzestotliwoscKomunikacji12
    {
      get { return (int)this.numCzestotliwosc12.Value; }
      set { this.numCzestotliwosc12.Value = value; }
    }

    public string KatalogWymiany
    {
      get { return this.tbInterfejsPlikowyKatalog.Text; }
      set { this.tbInterfejsPlikowyKatalog.Text = value; }
    }

    #endregion

    #region --- Metody obsługi zdarzeń ---

    private void cbeInterfejsSQLBazaDanych_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // The list reloads when it is still empty, so the first press of any button fills it, or
      // when the Redo button is pressed. Otherwise the press just opens the existing list.
      if (cbeInterfejsSQLBazaDanych.Properties.Items.Count==0|| e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)
      {
        // A server and user name are needed to connect. On failure the method returns before
        // Clear, so any earlier list stays in place.
        if (Serwer.Length == 0 || Uzytkownik.Length == 0)
        {
          MessageBox.Show("username/password");
          return;
        }
        cbeInterfejsSQLBazaDanych.Properties.Items.Clear();

        // Reading Haslo here also commits any typed password into the cache, because of the
        // key-press flag.
        sqlSerwer.UstawParametrySerwera(Serwer,  Uzytkownik,  Haslo);

        sqlSerwer.ZaladujListeBaz();

        for (int i = 0; i < sqlSerwer._BazySQL.Count; i++)
        {
          // Each entry is added as its ToString text, so the combo holds plain strings. BazaDanych
          // later returns one of them.
          cbeInterfejsSQLBazaDanych.Properties.Items.Add(sqlSerwer._BazySQL[i].ToString());
        }

      } 
    }
    
    private void cbeInterfejsSQLSerwer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // Same reload rule as the database combo: the first press fills the list, and Redo refreshes
      // it. No credentials are needed to list servers.
      if (cbeInterfejsSQLSerwer.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)
      {

        cbeInterfejsSQLSerwer.Properties.Items.Clear();

        sqlSerwer.ZaladujListeSerwerow();

        for (int i = 0; i < sqlSerwer._PelneSerwerySQL.Count; i++)
        {
          cbeInterfejsSQLSerwer.Properties.Items.Add(sqlSerwer._PelneSerwerySQL[i]);
        }

      } 
    }

    private void btnInterfejsPlikowyKatalog_Click(object sender, EventArgs e)
    {
      // The dialog opens at the current directory text. Cancelling leaves the text unchanged.
      folderBrowserDialog1.SelectedPath = this.tbInterfejsPlikowyKatalog.Text;

      if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        this.tbInterfejsPlikowyKatalog.Text = folderBrowserDialog1.SelectedPath;
      }
    }

    private void tbInterfejsSQLHaslo_KeyPress(object sender, KeyPressEventArgs e)
    {
     // Marks that the box content should replace the cached password the next time Haslo is read.
     m_bWpisywalemH = true;
    }

    private void tbInterfejsSQLUzytkownik_KeyPress(object sender, KeyPressEventArgs e)
    {
      m_bWpisywalemH = true;
    }
    
    #endregion
  }
}
