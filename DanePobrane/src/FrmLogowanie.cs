/*
 * Shows a dialog in which another operator enters a login, a password or a card, checks those
 * credentials and that operator's permission levels, and reports the outcome through Wynik and
 * WybranyOperator. The parameterised constructor calls Ustaw to store the mode, the permission
 * lists and the document data, and to fill the description label. The OK button then runs
 * Zatwierdz, which signs in through ZalogujBezPrzelaczania, tests permissions via
 * CzyOperatorMaUprawnienia and CzyMoc, and writes a log entry on success. In Autoryzacja mode it
 * also grants the required permissions to the logged-in user and records who authorised.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;
using SQLDostep;

namespace DanePobrane
{
    /// <summary>
    /// Okno podania loginu i hasła (albo karty) innego operatora: autoryzacja uprawnienia, podpis dokumentu.
    /// Operator musi mieć uprawnienia konieczne albo którekolwiek z wystarczających; przy autoryzacji w mocy
    /// "może autoryzować", w innych trybach co najmniej "posiada".
    /// </summary>
    public class FrmLogowanie : FrmFormDialog
    {
        /// <summary>
        /// True, gdy operator podał poprawne dane i ma wymagane uprawnienia.
        /// </summary>
        public bool Wynik;

        /// <summary>
        /// Identyfikator operatora, który się podpisał (0 - nikt).
        /// </summary>
        public int WybranyOperator;

        /// <summary>
        /// The mode selects both the window title and the permission level CzyMoc demands; it stays
        /// Logowanie unless Ustaw changes it.
        /// </summary>
        protected EnumTrybLogowania m_enTryb = EnumTrybLogowania.Logowanie;
        protected string m_strOpisEkranu = string.Empty;
        protected List<EnumUprawnienia> m_lstKonieczne = new List<EnumUprawnienia>();
        protected List<EnumUprawnienia> m_lstWystarczajace = new List<EnumUprawnienia>();
        /// <summary>
        /// Document ID and table name are only passed through to the log entry written by
        /// Zatwierdz.
        /// </summary>
        protected long m_lIDDokumentu;
        protected long m_lIDLinijkiDokumentu;
        protected string m_strTabela = string.Empty;
        protected string m_strOpisDokumentu = string.Empty;

        protected LLabel lOpis;
        protected LLabel lLogin;
        protected TbTextBox tbLogin;
        protected LLabel lHaslo;
        protected TbTextBox tbHaslo;
        protected LLabel lKarta;
        protected TbTextBox tbKarta;
        protected BtnButton btnOK;
        protected BtnButton btnAnuluj;

        public FrmLogowanie()
        {
            InitializeComponent();
        }

        public FrmLogowanie(EnumTrybLogowania p_enTryb, string p_strOpisEkranu,
                            List<EnumUprawnienia> p_lstKonieczne, List<EnumUprawnienia> p_lstWystarczajace,
                            long p_lIDDokumentu, string p_strTabela, string p_strOpisDokumentu)
            : this()
        {
            // This constructor always passes 0 as the document line ID.
            Ustaw(p_enTryb, p_strOpisEkranu, p_lstKonieczne, p_lstWystarczajace, p_lIDDokumentu, 0, p_strTabela, p_strOpisDokumentu);
        }

        /// <summary>
        /// Null arguments become empty strings or empty lists, so later code never checks for null.
        /// Empty permission lists let any operator with valid credentials pass.
        /// </summary>
        protected void Ustaw(EnumTrybLogowania p_enTryb, string p_strOpisEkranu,
                             List<EnumUprawnienia> p_lstKonieczne, List<EnumUprawnienia> p_lstWystarczajace,
                             long p_lIDDokumentu, long p_lIDLinijkiDokumentu, string p_strTabela, string p_strOpisDokumentu)
        {
            m_enTryb = p_enTryb;
            m_strOpisEkranu = p_strOpisEkranu ?? string.Empty;
            m_lstKonieczne = p_lstKonieczne ?? new List<EnumUprawnienia>();
            m_lstWystarczajace = p_lstWystarczajace ?? new List<EnumUprawnienia>();
            m_lIDDokumentu = p_lIDDokumentu;
            m_lIDLinijkiDokumentu = p_lIDLinijkiDokumentu;
            m_strTabela = p_strTabela ?? string.Empty;
            m_strOpisDokumentu = p_strOpisDokumentu ?? string.Empty;
            // Trim drops the line break when either part is empty; for example, an empty screen
            // description and "X" give "\r\nX", which becomes "X".
            lOpis.Text = (m_strOpisEkranu + "\r\n" + m_strOpisDokumentu).Trim();
        }

        /// <summary>
        /// Password and card fields are masked, AcceptButton makes Enter run btnOK_Click, and tab
        /// order goes login, password, card, OK, Anuluj.
        /// </summary>
        private void InitializeComponent()
        {
            lOpis = new LLabel();
            lLogin = new LLabel();
            tbLogin = new TbTextBox();
            lHaslo = new LLabel();
            tbHaslo = new TbTextBox();
            lKarta = new LLabel();
            tbKarta = new TbTextBox();
            btnOK = new BtnButton();
            btnAnuluj = new BtnButton();
            SuspendLayout();

            lOpis.Location = new Point(12, 12);
            lOpis.Size = new Size(360, 40);
            lOpis.Name = "lOpis";
            lLogin.Location = new Point(12, 64);
            lLogin.Name = "lLogin";
            tbLogin.Location = new Point(130, 60);
            tbLogin.Size = new Size(240, 20);
            tbLogin.Name = "tbLogin";
            tbLogin.TabIndex = 0;
            lHaslo.Location = new Point(12, 94);
            lHaslo.Name = "lHaslo";
            tbHaslo.Location = new Point(130, 90);
            tbHaslo.Size = new Size(240, 20);
            tbHaslo.Name = "tbHaslo";
            tbHaslo.Properties.PasswordChar = '*';
            tbHaslo.TabIndex = 1;
            lKarta.Location = new Point(12, 124);
            lKarta.Name = "lKarta";
            tbKarta.Location = new Point(130, 120);
            tbKarta.Size = new Size(240, 20);
            tbKarta.Name = "tbKarta";
            tbKarta.Properties.PasswordChar = '*';
            tbKarta.TabIndex = 2;
            btnOK.Location = new Point(210, 160);
            btnOK.Size = new Size(80, 30);
            btnOK.Name = "btnOK";
            btnOK.TabIndex = 3;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnAnuluj.Location = new Point(292, 160);
            btnAnuluj.Size = new Size(80, 30);
            btnAnuluj.Name = "btnAnuluj";
            btnAnuluj.TabIndex = 4;
            btnAnuluj.Click += new EventHandler(btnAnuluj_Click);

            ClientSize = new Size(384, 202);
            Controls.AddRange(new Control[] { lOpis, lLogin, tbLogin, lHaslo, tbHaslo, lKarta, tbKarta, btnOK, btnAnuluj });
            AcceptButton = btnOK;
            Name = "FrmLogowanie";
            ResumeLayout(false);
        }

        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            Text = m_enTryb == EnumTrybLogowania.Autoryzacja ? Napisy.Napis("Autoryzacja") : Napisy.Napis("Logowanie");
            lLogin.Text = Napisy.Napis("Login");
            lHaslo.Text = Napisy.Napis("Hasło");
            lKarta.Text = Napisy.Napis("Karta");
            btnOK.Text = Napisy.Napis("OK");
            btnAnuluj.Text = Napisy.Napis("Anuluj");
        }

        protected override IButtonControl PrzyciskZamykajacyFormatke
        {
            get { return btnAnuluj; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a failed check the dialog stays open for another attempt, because Zatwierdz has
            // already shown the reason.
            if (Zatwierdz(tbLogin.Text, tbHaslo.Text, tbKarta.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Resetting both outputs means a cancel after an earlier successful check still
            // reports that nobody signed in.
            Wynik = false;
            WybranyOperator = 0;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Sprawdza dane operatora i jego uprawnienia; przy odmowie pokazuje powód i zwraca false.
        /// </summary>
        public bool Zatwierdz(string p_strLogin, string p_strHaslo, string p_strKarta)
        {
            // Outputs are cleared first, so any failed return leaves Wynik false and
            // WybranyOperator 0.
            Wynik = false;
            WybranyOperator = 0;

            int iOPRID = LogowanieOperatora.Get().ZalogujBezPrzelaczania(p_strLogin ?? string.Empty, p_strHaslo ?? string.Empty, p_strKarta ?? string.Empty, 0);
            // Only a negative ID counts as failed credentials; zero or above is taken as a valid
            // operator.
            if (iOPRID < 0)
            {
                MBoxPOSChef.PokazKomunikatBledu(Napisy.Napis("Nieprawidłowy login lub hasło"));
                return false;
            }
            if (!CzyOperatorMaUprawnienia(iOPRID))
            {
                MBoxPOSChef.PokazKomunikatBledu(Napisy.Napis("Operator nie posiada wymaganych uprawnień"));
                return false;
            }

            WybranyOperator = iOPRID;
            Wynik = true;

            if (m_enTryb == EnumTrybLogowania.Autoryzacja)
            {
                // Uprawnienie raz zatwierdzone dla zalogowanego operatora nie wymaga ponownej autoryzacji.
                foreach (EnumUprawnienia uprawnienie in m_lstKonieczne)
                    LogowanieOperatora.DopiszUprawnienie(ZalogowanyUzytkownik.IDPracownika, uprawnienie);
                // Stored only after the credential and permission checks have passed.
                LogowanieOperatora.Get()._OPRIDAutoryzowal = iOPRID;
            }

            // The log entry is written only on success, under the approving operator's ID,
            // labelled Autoryzacja or Podpis by mode and followed by both descriptions.
            SqlKomendy.spLOG_Zapisz(new SqlPolaczenie(), iOPRID, (byte)LogWaga.Srednia, (byte)LogTyp.Informacja, Parametry.STAID,
                                    m_lIDDokumentu, m_strTabela,
                                    (m_enTryb == EnumTrybLogowania.Autoryzacja ? Napisy.Napis("Autoryzacja") : Napisy.Napis("Podpis"))
                                    + " " + m_strOpisEkranu + " " + m_strOpisDokumentu);
            return true;
        }

        /// <summary>
        /// Którekolwiek uprawnienie wystarczające albo wszystkie konieczne, w mocy wymaganej przez tryb.
        /// </summary>
        private bool CzyOperatorMaUprawnienia(int p_iOPRID)
        {
            // Sufficient permissions are checked first and one match is enough. With sufficient
            // [A] and required [B, C], an operator holding A passes at once; one without A passes
            // only if B and C both qualify.
            foreach (EnumUprawnienia uprawnienie in m_lstWystarczajace)
            {
                if (CzyMoc(p_iOPRID, uprawnienie))
                    return true;
            }
            foreach (EnumUprawnienia uprawnienie in m_lstKonieczne)
            {
                if (!CzyMoc(p_iOPRID, uprawnienie))
                    return false;
            }
            // Also reached when both lists are empty, so the check always passes then.
            return true;
        }

        private bool CzyMoc(int p_iOPRID, EnumUprawnienia p_enUprawnienie)
        {
            EnumMocUprawnien moc = LogowanieOperatora.Get().PoziomUprawnieniaDlaOperatora(p_iOPRID, p_enUprawnienie);
            // Autoryzacja accepts only eSuper; every other mode accepts ePelny or eSuper.
            if (m_enTryb == EnumTrybLogowania.Autoryzacja)
                return moc == EnumMocUprawnien.eSuper;
            return moc == EnumMocUprawnien.ePelny || moc == EnumMocUprawnien.eSuper;
        }
    }
}
