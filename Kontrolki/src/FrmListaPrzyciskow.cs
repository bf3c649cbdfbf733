/*
 * Shows the rows of a DataTable as a grid of buttons in a top-most dialog and reports which row
 * was picked. The constructor grows the form until the button panel reaches the requested size,
 * adds a computed description column to the table, then TworzPrzyciski builds one button per shown
 * row plus optional exit and confirm buttons and hands them to blpPanel, which spreads them over
 * pages. A click stores the row's result value and index in Wynik and NumerWiersza and closes the
 * dialog. In multi-select mode (selection column plus confirm text), data buttons instead toggle
 * the selection column in the table, and only exit or confirm close. Typing in the filter box
 * highlights matching buttons, while the filter button rebuilds the grid from matching rows only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Kontrolki
{
    /// <include file='..\XmlInclude.xml' path='KontrolkiDoc/Formy/FrmListaPrzyciskow/Opis'/>
    public partial class FrmListaPrzyciskow : FrmForm
    {
        /// <summary>
        /// Name of the computed column added to the caller's table; both the button texts and the
        /// text filter read it.
        /// </summary>
        const String C_strNazwaKolumnyOpisu = "FrmListaPrzyciskowOpis";

        /// <summary>
        /// The caller's table itself: the description column is added to it, and in multi-select
        /// mode the selection column is written back into it on each click.
        /// </summary>
        DataTable m_dtDane;
        /// <summary>
        /// Column whose value becomes each data button's Dane["Wynik"] and so the Wynik result;
        /// multi-select clicks also find rows by comparing this column.
        /// </summary>
        String m_strPoleWyniku;
        /// <summary>
        /// Column holding availability; empty means every row counts as available. When unavailable
        /// rows are hidden it is also used in a DataTable.Select expression.
        /// </summary>
        String m_strPoleDostepnosci = String.Empty;
        /// <summary>
        /// Boolean column marking selected rows; when set, present in the table and paired with a
        /// confirm text, the dialog works in multi-select mode.
        /// </summary>
        String m_strPoleWyboru = String.Empty;
        /// <summary>
        /// Text of the exit button; an empty string means no exit button is created and none is
        /// counted in the layout.
        /// </summary>
        String m_strOpisKlawiszaWyjscie = String.Empty;
        /// <summary>
        /// Text of the confirm button; empty means no confirm button, and it must be non-empty for
        /// multi-select mode.
        /// </summary>
        String m_strOpisKlawiszaZatwierdz = String.Empty;
        /// <summary>
        /// When true, at most four buttons may be shown before the filter row stays visible;
        /// otherwise the limit is 100.
        /// </summary>
        Boolean m_bCzyFiltr;
        /// <summary>
        /// When true, rows that are not available get no button; otherwise they are shown as
        /// disabled buttons.
        /// </summary>
        Boolean m_bCzyUkrywacNiedostepne;
        /// <summary>
        /// Filled only by btnPrzycisk_Click, so it stays null if the dialog is closed any other
        /// way.
        /// </summary>
        Object m_oWynik;
        /// <summary>
        /// Also set only on a button click; stays zero otherwise.
        /// </summary>
        Int32 m_NumerWiersza;
        /// <summary>
        /// Application kind chosen by the last TworzPrzyciski call; btnFiltruj_Click reads it to
        /// decide whether to open the on-screen keyboard.
        /// </summary>
        EnumRodzajAplikacji m_enumRodzajAplikacji;
       
        /// <include file='..\XmlInclude.xml' path='KontrolkiDoc/Formy/FrmListaPrzyciskow/Numer'/>
        public Int32 NumerWiersza
        {
            get
            {
                // Row index in m_dtDane.Rows of the last data button clicked; 0 after exit, and
                // for confirm the list index just before the confirm button.
                return m_NumerWiersza;
            }
        }

        /// <include file='..\XmlInclude.xml' path='KontrolkiDoc/Formy/FrmListaPrzyciskow/Wynik'/>
        public Object Wynik
        {
            get
            {
                // Result column value of the clicked row, or the string "Anuluj" for exit or
                // "Zatwierdz" for confirm.
                return m_oWynik;
            }
        }

        /// <include file='..\XmlInclude.xml' path='KontrolkiDoc/Formy/FrmListaPrzyciskow/Konstruktor'/>
        public FrmListaPrzyciskow(DataTable p_dtDane, String p_strOpisPrzycisku, String p_strPoleWyniku, Int32 p_iWysokosc, Int32 p_iSzerokosc, String p_strNaglowek, String p_strOpisKlawiszaWyjscie)
            :this(p_dtDane, p_strOpisPrzycisku, p_strPoleWyniku, String.Empty, String.Empty, p_iWysokosc, p_iSzerokosc, p_strNaglowek, p_strOpisKlawiszaWyjscie, String.Empty, false, false)
        {
        }

        /// <include file='..\XmlInclude.xml' path='KontrolkiDoc/Formy/FrmListaPrzyciskow/Konstruktor2'/>
        public FrmListaPrzyciskow(DataTable p_dtDane, String p_strOpisPrzycisku, String p_strPoleWyniku, String p_strPoleDostepnosci, String p_strPoleWyboru, Int32 p_iWysokosc, Int32 p_iSzerokosc, String p_strNaglowek, String p_strOpisKlawiszaWyjscie, String p_strOpisKlawiszaZatwierdz)
            : this(p_dtDane, p_strOpisPrzycisku, p_strPoleWyniku, p_strPoleDostepnosci, p_strPoleWyboru, p_iWysokosc, p_iSzerokosc, p_strNaglowek, p_strOpisKlawiszaWyjscie, p_strOpisKlawiszaZatwierdz, false, false)
        {
        }

        /// <include file='..\XmlInclude.xml' path='KontrolkiDoc/Formy/FrmListaPrzyciskow/Konstruktor3'/>
        public FrmListaPrzyciskow(DataTable p_dtDane, String p_strOpisPrzycisku, String p_strPoleWyniku, String p_strPoleDostepnosci, String p_strPoleWyboru, Int32 p_iWysokosc, Int32 p_iSzerokosc, String p_strNaglowek, String p_strOpisKlawiszaWyjscie, String p_strOpisKlawiszaZatwierdz, Boolean p_bCzyFiltr)
            : this(p_dtDane, p_strOpisPrzycisku, p_strPoleWyniku, p_strPoleDostepnosci, p_strPoleWyboru, p_iWysokosc, p_iSzerokosc, p_strNaglowek, p_strOpisKlawiszaWyjscie, p_strOpisKlawiszaZatwierdz, p_bCzyFiltr, false)
        {
        }

        /// <summary>
        /// Main constructor; the shorter overloads pass empty availability, selection and confirm
        /// texts and false flags. Height and width are the wanted size of the button panel, not of
        /// the form.
        /// </summary>
        public FrmListaPrzyciskow(DataTable p_dtDane, String p_strOpisPrzycisku, String p_strPoleWyniku, String p_strPoleDostepnosci, String p_strPoleWyboru, Int32 p_iWysokosc, Int32 p_iSzerokosc, String p_strNaglowek, String p_strOpisKlawiszaWyjscie, String p_strOpisKlawiszaZatwierdz, Boolean p_bCzyFiltr, Boolean p_bCzyUkrywacNiedostepne)
        {
            InitializeComponent();
            Int32 iOldHeight = 0;
            this.Height = p_iWysokosc;
            // Grows the form 4 px at a time until the docked panel reaches the requested height;
            // if setting Height no longer changes it because the form is held at a limit, the loop
            // stops instead of running forever.
            while (blpPanel.Height < p_iWysokosc)
            {
                this.Height = this.Height + 4;
                if (iOldHeight == this.Height)
                {
                    break;
                }
                iOldHeight = this.Height;
            }
            // The same variable is reused here to track the previous width.
            iOldHeight = 0;
            this.Width = p_iSzerokosc;
            while (blpPanel.Width < p_iSzerokosc)
            {
                this.Width = this.Width + 4;
                if (iOldHeight == this.Width)
                {
                    break;
                }
                iOldHeight = this.Width;
            }
            // Trims the overshoot so the panel ends 4 px over the target, if it grows one for one
            // with the form: with a target of 200 and a panel of 202 after the loop, the form
            // grows by 4 - 2 = 2 and the panel becomes 204.
            this.Height = this.Height + (4 - (this.blpPanel.Height - p_iWysokosc));
            this.Width = this.Width + (4 - (this.blpPanel.Width - p_iSzerokosc));
            this.Text = p_strNaglowek;
            m_dtDane = p_dtDane;
            m_strPoleWyniku = p_strPoleWyniku;
            m_strPoleDostepnosci = p_strPoleDostepnosci;
            m_strPoleWyboru = p_strPoleWyboru;
            // Must run before TworzPrzyciski, which reads this column for every button text; the
            // sizing above must also come first because the layout uses the panel's current size.
            DodajKolumneOpisu(p_strOpisPrzycisku);
            m_strOpisKlawiszaWyjscie = p_strOpisKlawiszaWyjscie;
            m_strOpisKlawiszaZatwierdz = p_strOpisKlawiszaZatwierdz;
            m_bCzyFiltr = p_bCzyFiltr;
            m_bCzyUkrywacNiedostepne = p_bCzyUkrywacNiedostepne;
            // Builds the first, unfiltered set of buttons.
            TworzPrzyciski();
        }

        private void DodajKolumneOpisu(String p_strOpisuPrzycisku)
        {
            // The column is added only once per table, so a table reused with another description
            // keeps its first expression.
            if (!m_dtDane.Columns.Contains(C_strNazwaKolumnyOpisu))
            {
                // The description is passed as a DataColumn expression evaluated per row, so
                // callers give an expression over the table's columns, not a fixed text.
                m_dtDane.Columns.Add(C_strNazwaKolumnyOpisu, typeof(String), p_strOpisuPrzycisku);
            }
        }

        private void TworzPrzyciski()
        {
            TworzPrzyciski(String.Empty);
        }

        /// <summary>
        /// Rebuilds the whole button panel; a non-empty filter keeps only rows whose description
        /// contains it, ignoring case.
        /// </summary>
        private void TworzPrzyciski(String p_strFiltrOpisu)
        {
            // The limit only decides whether the filter row stays visible further down.
            Int32 iMaxLiczbaPrzyciskow = 100;
            if (m_bCzyFiltr)
            {
                iMaxLiczbaPrzyciskow = 4;
            }
            // Upper-cased and trimmed once so each row needs only a plain Contains on its
            // upper-cased description.
            p_strFiltrOpisu = p_strFiltrOpisu.ToUpper().Trim();
            m_enumRodzajAplikacji = EnumRodzajAplikacji.Brak;
            // The kind set after switching takes priority whenever it is not Brak.
            if (ParametryKontrolek._RodzajAplikacjiPoPrzelaczeniu != EnumRodzajAplikacji.Brak)
            {
                m_enumRodzajAplikacji = ParametryKontrolek._RodzajAplikacjiPoPrzelaczeniu;
            }
            else
            {
                m_enumRodzajAplikacji = ParametryKontrolek._RodzajAplikacji;
            }
            // Defaults for kinds not listed below; the standard height decides how many rows fit,
            // and the minimums can still be cut back by the panel size.
            Int32 iMinSzerokoscPrzycisku = 100;
            Int32 iMinWysokoscPrzycisku = 60;
            Int32 iStandardWysokoscPrzycisku = 100;
            if (m_enumRodzajAplikacji == EnumRodzajAplikacji.Chef || m_enumRodzajAplikacji == EnumRodzajAplikacji.Hotel)
            {
                // Capped at the panel width so a narrow panel can still hold a full-width button.
                iMinSzerokoscPrzycisku = Math.Min(300, this.blpPanel.Width);
                iMinWysokoscPrzycisku = 23;
                iStandardWysokoscPrzycisku = 30;
            }
            else if (m_enumRodzajAplikacji == EnumRodzajAplikacji.POS)
            {
                iMinSzerokoscPrzycisku = 60;
                iMinWysokoscPrzycisku = 60;
                iStandardWysokoscPrzycisku = 100;
            }

            Int32 iLiczbaKomponentowDoWyswietlenia = 0;
            DataRow[] drWiersze;
            // The count ignores the filter text, so the grid is sized for the whole set even when
            // filtering.
            if (m_bCzyUkrywacNiedostepne)
            {
                // Counts only rows whose availability column is true, using a Select expression on
                // that column.
                drWiersze = m_dtDane.Select(m_strPoleDostepnosci + " = true");
                iLiczbaKomponentowDoWyswietlenia = drWiersze.Length;
            }
            else
            {
                iLiczbaKomponentowDoWyswietlenia = m_dtDane.Rows.Count;
            }
            // Exit and confirm buttons take grid cells as well.
            if (m_strOpisKlawiszaWyjscie.Length > 0)
            {
                iLiczbaKomponentowDoWyswietlenia = iLiczbaKomponentowDoWyswietlenia + 1;
            }
            if (m_strOpisKlawiszaZatwierdz.Length > 0)
            {
                iLiczbaKomponentowDoWyswietlenia = iLiczbaKomponentowDoWyswietlenia + 1;
            }

            // Collapses the filter row to zero height when every button fits within the limit.
            if (iLiczbaKomponentowDoWyswietlenia <= iMaxLiczbaPrzyciskow)
            {
                tlpMain.RowStyles[0].Height = 0;
            }

            Int32 iMaxLiczbaKolumn = 1;
            Int32 iMaxLiczbaWierszy = iLiczbaKomponentowDoWyswietlenia;
            // Columns are used only when all buttons at standard height overflow the panel. For a
            // 210 px panel, standard 100 and 5 buttons: 500 > 210, rows = 2.1 rounded to 2,
            // columns = ceiling(5 / 2) = 3.
            if ((iLiczbaKomponentowDoWyswietlenia * iStandardWysokoscPrzycisku) > this.blpPanel.Height)
            {
                // Convert.ToInt32 on a decimal rounds half to even, so 2.5 becomes 2.
                iMaxLiczbaWierszy = Convert.ToInt32(Convert.ToDecimal(this.blpPanel.Height) / Convert.ToDecimal(iStandardWysokoscPrzycisku));
                iMaxLiczbaKolumn = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(iLiczbaKomponentowDoWyswietlenia) / Convert.ToDecimal(iMaxLiczbaWierszy)));
            }

            // Drops a row when the grid would still have more cells than buttons with one row
            // fewer: a 400 px panel with 5 buttons gives 4 rows and 2 columns, 2 × 3 = 6 > 5, so 3
            // rows remain and buttons get taller.
            if (iMaxLiczbaKolumn * (iMaxLiczbaWierszy - 1) > iLiczbaKomponentowDoWyswietlenia)
            {
                iMaxLiczbaWierszy--;
            }

            // Cell size minus 3 px; a 286 px panel with 3 columns gives round(95.33) - 3 = 92.
            Int32 iSzerokoscPrzycisku = Convert.ToInt32(Math.Round(Convert.ToDouble(this.blpPanel.Width) / Convert.ToDouble(iMaxLiczbaKolumn), 0)) - 3;
            Int32 iWysokoscPrzycisku = Convert.ToInt32(Math.Round(Convert.ToDouble(this.blpPanel.Height) / Convert.ToDouble(iMaxLiczbaWierszy), 0)) - 3;
            // Raises each size to the kind's minimum; the caps below then apply, so on a small
            // panel the panel size wins over the minimum.
            if ((iSzerokoscPrzycisku < iMinSzerokoscPrzycisku) || (iWysokoscPrzycisku < iMinWysokoscPrzycisku))
            {
                iSzerokoscPrzycisku = Math.Max(iMinSzerokoscPrzycisku, iSzerokoscPrzycisku);
                iWysokoscPrzycisku = Math.Max(iMinWysokoscPrzycisku, iWysokoscPrzycisku);
            }
            if (iWysokoscPrzycisku > this.blpPanel.Height)
            {
                iWysokoscPrzycisku = this.blpPanel.Height;
            }
            if (iSzerokoscPrzycisku > this.blpPanel.Width)
            {
                iSzerokoscPrzycisku = this.blpPanel.Width;
            }

            // Empties the panel's page list and starts a fresh first page before new buttons are
            // placed.
            blpPanel.WyczyscListePaneli();
            blpPanel.DodajPanel();

            List<Control> lcPrzyciski = new List<Control>();
            // Chef and Hotel use 10 pt, every other kind 12 pt.
            Single fRozmiarCzcionki = 12;
            if (m_enumRodzajAplikacji == EnumRodzajAplikacji.Chef || m_enumRodzajAplikacji == EnumRodzajAplikacji.Hotel)
            {
                fRozmiarCzcionki = 10;
            }
            // Index of the last button added; starting at -1 lets each increment point straight at
            // the button just added.
            Int32 iLiczbaKomponentow = -1;
            for (Int32 i = 0; i < m_dtDane.Rows.Count; i++)
            {
                DataRow drWiersz = m_dtDane.Rows[i];
                String strOpis = drWiersz[C_strNazwaKolumnyOpisu].ToString();
                // An empty filter accepts every row.
                if (p_strFiltrOpisu.Length <= 0 || (strOpis.ToUpper().Contains(p_strFiltrOpisu)))
                {
                    Boolean bCzyDostepne = true;
                    if (m_strPoleDostepnosci.Length > 0 && m_dtDane.Columns.Contains(m_strPoleDostepnosci))
                    {
                        // TryParse yields false when the text does not parse, so DBNull or any
                        // non-boolean value makes the row unavailable; a named column missing from
                        // the table leaves every row available.
                        Boolean.TryParse(drWiersz[m_strPoleDostepnosci].ToString(), out bCzyDostepne);
                    }

                    // Unavailable rows are still shown, disabled, unless hiding is on.
                    if (bCzyDostepne == true || m_bCzyUkrywacNiedostepne == false)
                    {
                        lcPrzyciski.Add(new BtnDataButton());
                        // The name uses the row index i while the list uses iLiczbaKomponentow;
                        // the two differ once any row is filtered out or hidden.
                        iLiczbaKomponentow = iLiczbaKomponentow + 1;
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Name = "Element" + i.ToString();
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Text = strOpis.ToString();
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Font = new System.Drawing.Font(((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Font.FontFamily, fRozmiarCzcionki);
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Enabled = bCzyDostepne;
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Visible = true;
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Size = new System.Drawing.Size(iSzerokoscPrzycisku, iWysokoscPrzycisku);
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Dane["Wynik"] = drWiersz[m_strPoleWyniku];
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Dane["Numer"] = i;
                        // With a single column each button stretches across the panel width.
                        if (iMaxLiczbaKolumn == 1)
                        {
                            ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                        }
                        ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Click += new EventHandler(btnPrzycisk_Click);
                        // Selected rows get a white-to-coral vertical gradient and the others the
                        // default look; the click handler uses the same two styles when toggling.
                        if (m_strPoleWyboru.Length > 0 && m_dtDane.Columns.Contains(m_strPoleWyboru))
                        {
                            // Convert.ToBoolean throws for DBNull, so every row needs a value in
                            // the selection column.
                            if (Convert.ToBoolean(drWiersz[m_strPoleWyboru]))
                            {
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.BackColor = Color.WhiteSmoke;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.BackColor2 = Color.Coral;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).LookAndFeel.UseDefaultLookAndFeel = false;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.Options.UseBackColor = true;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                            }
                            else
                            {
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.BackColor = Color.White;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.BackColor2 = Color.FromKnownColor(KnownColor.ButtonFace);
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).LookAndFeel.UseDefaultLookAndFeel = true;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.Options.UseBackColor = false;
                                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                            }
                        }
                    }
                }
            }

            // The exit button follows all row buttons; the click handler recognises it only by the
            // "Anuluj" result, so a row whose result value is that same string acts as exit too.
            if (m_strOpisKlawiszaWyjscie.Length > 0)
            {
                iLiczbaKomponentow = iLiczbaKomponentow + 1;
                lcPrzyciski.Add(new BtnDataButton());
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Name = "Element" + iLiczbaKomponentow.ToString();
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Text = m_strOpisKlawiszaWyjscie;
                // Icons are shown only on buttons at least 60 px tall.
                if (iWysokoscPrzycisku >= 60)
                {
                    ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Image = Kontrolki.Properties.Resources.door_48;
                }
                else
                {
                    ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Image = null;
                }
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Font = new System.Drawing.Font(((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Font.FontFamily, fRozmiarCzcionki);
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Enabled = true;
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Visible = true;
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Size = new System.Drawing.Size(iSzerokoscPrzycisku, iWysokoscPrzycisku);
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Dane["Wynik"] = "Anuluj";
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Dane["Numer"] = 0;
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
                if (iMaxLiczbaKolumn == 1)
                {
                    ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                }
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Click += new EventHandler(btnPrzycisk_Click);
            }

            // Confirm comes last; its Numer is its list index minus one, so three row buttons and
            // an exit put it at index 4 with Numer 3.
            if (m_strOpisKlawiszaZatwierdz.Length > 0)
            {
                iLiczbaKomponentow = iLiczbaKomponentow + 1;
                lcPrzyciski.Add(new BtnDataButton());
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Name = "Element" + iLiczbaKomponentow.ToString();
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Text = m_strOpisKlawiszaZatwierdz;
                if (iWysokoscPrzycisku >= 60)
                {
                    ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Image = Kontrolki.Properties.Resources.ok_48;
                }
                else
                {
                    ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Image = null;
                }
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Font = new System.Drawing.Font(((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Font.FontFamily, fRozmiarCzcionki);
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Enabled = true;
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Visible = true;
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Size = new System.Drawing.Size(iSzerokoscPrzycisku, iWysokoscPrzycisku);
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Dane["Wynik"] = "Zatwierdz";
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Dane["Numer"] = iLiczbaKomponentow - 1;
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
                if (iMaxLiczbaKolumn == 1)
                {
                    ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                }
                ((BtnDataButton)lcPrzyciski[iLiczbaKomponentow]).Click += new EventHandler(btnPrzycisk_Click);
            }
            // The panel is hidden while WypelnijPanelZKlawiszamiNastepnyPoprzedni spreads the
            // buttons over pages and shown again afterwards.
            blpPanel.Visible = false;
            blpPanel.WypelnijPanelZKlawiszamiNastepnyPoprzedni(2, 2, lcPrzyciski);
            blpPanel.Visible = true;
            // Only the local list is emptied.
            lcPrzyciski.Clear();
        }

        /// <summary>
        /// Shared by every generated button; exit, confirm and data buttons are told apart only by
        /// Dane["Wynik"].
        /// </summary>
        private void btnPrzycisk_Click(object sender, EventArgs e)
        {
            m_oWynik = ((BtnDataButton)sender).Dane["Wynik"];
            m_NumerWiersza = Convert.ToInt32(((BtnDataButton)sender).Dane["Numer"]);
            // Multi-select mode needs the selection column to exist and a confirm button to be
            // present.
            if (m_strPoleWyboru.Length > 0 && m_dtDane.Columns.Contains(m_strPoleWyboru) && m_strOpisKlawiszaZatwierdz.Length > 0)
            {
                // In this mode exit returns OK rather than Cancel, and confirm returns Yes.
                if (Convert.ToString(m_oWynik) == "Anuluj")
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                if (Convert.ToString(m_oWynik) == "Zatwierdz")
                {
                    DialogResult = DialogResult.Yes;
                    this.Close();
                }
                // The scan still runs after Close for exit or confirm; every row whose result
                // value Equals the clicked one flips its selection, but only the clicked button is
                // restyled.
                foreach (DataRow drWiersz in m_dtDane.Rows)
                {
                    if (drWiersz[m_strPoleWyniku].Equals(m_oWynik))
                    {
                        Boolean bWartosc = Convert.ToBoolean(drWiersz[m_strPoleWyboru]);
                        bWartosc = !bWartosc;
                        drWiersz[m_strPoleWyboru] = bWartosc;
                        if (bWartosc)
                        {
                            ((BtnDataButton)sender).Appearance.BackColor = Color.WhiteSmoke;
                            ((BtnDataButton)sender).Appearance.BackColor2 = Color.Coral;
                            ((BtnDataButton)sender).LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                            ((BtnDataButton)sender).LookAndFeel.UseDefaultLookAndFeel = false;
                            ((BtnDataButton)sender).Appearance.Options.UseBackColor = true;
                            ((BtnDataButton)sender).Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        }
                        else
                        {
                            ((BtnDataButton)sender).Appearance.BackColor = Color.White;
                            ((BtnDataButton)sender).Appearance.BackColor2 = Color.FromKnownColor(KnownColor.ButtonFace);
                            ((BtnDataButton)sender).LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                            ((BtnDataButton)sender).LookAndFeel.UseDefaultLookAndFeel = true;
                            ((BtnDataButton)sender).Appearance.Options.UseBackColor = false;
                            ((BtnDataButton)sender).Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        }
                    }
                }
            }
            else
            {
                // Single-select mode: exit gives Cancel, any other button OK, and the dialog
                // closes at once.
                if (Convert.ToString(m_oWynik) == "Anuluj")
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                this.Close();
            }
        }

        void tbFiltr_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Typing only recolours buttons already on the pages; it does not rebuild the grid.
            String strFiltrOpisu = e.NewValue.ToString().ToUpper();
            Int32 iIloscWPaneli = blpPanel.PobierzIloscPaneli();
            Int32 iSlectedPanel = 0;
            for (Int32 i = 0; i < iIloscWPaneli; i++)
            {
                // Pages are numbered from 1.
                Control cPanel = blpPanel.PobierzPanelNr(i + 1);
                foreach (Control cItem in cPanel.Controls)
                {
                    if (cItem is BtnDataButton)
                    {
                        if (strFiltrOpisu.Length == 0)
                        {
                            cItem.ForeColor = Color.Black;
                        }
                        else
                        {
                            if (cItem.Text.ToUpper().Contains(strFiltrOpisu))
                            {
                                cItem.ForeColor = Color.Red;
                                // Remembers the first page that holds a match.
                                if (iSlectedPanel == 0)
                                {
                                    iSlectedPanel = i + 1;
                                }
                            }
                            else
                            {
                                cItem.ForeColor = Color.Black;
                            }
                        }
                    }
                }
                // Runs after each page once a match is found, always showing the first matching
                // page; with a single page nothing is switched.
                if (iIloscWPaneli > 1 && iSlectedPanel > 0)
                {
                    blpPanel.PokazPoNumerze(iSlectedPanel);
                }
            }
        }

        private void btnFiltruj_Click(object sender, EventArgs e)
        {
            // On POS an empty filter box opens the on-screen keyboard before filtering.
            if (tbFiltr.Text.Length == 0 && m_enumRodzajAplikacji == EnumRodzajAplikacji.POS)
            {
                FrmKlawiatura frmWybierzTekst = new FrmKlawiatura();
                // The box is empty here, so the saved text is empty too and a cancelled keyboard
                // leaves the box empty.
                String strOldTextFiltr = tbFiltr.Text;
                tbFiltr.Text = String.Empty;
                frmWybierzTekst._StartFormatki(strOldTextFiltr);
                // While the keyboard is open, each text change is copied into the filter box.
                frmWybierzTekst._eventZmianaTekstu += new EventHandler(klawiatura_eventZmianaTekstu);
                DialogResult keyboardResult = frmWybierzTekst.ShowDialog();
                // Unsubscribed and disposed once the modal keyboard returns.
                frmWybierzTekst._eventZmianaTekstu -= new EventHandler(klawiatura_eventZmianaTekstu);
                frmWybierzTekst.Dispose();
                if (keyboardResult != DialogResult.OK)
                {
                    tbFiltr.Text = strOldTextFiltr;
                }
            }

            // An empty filter leaves the grid unchanged; otherwise the grid is rebuilt from
            // matching rows only.
            if (tbFiltr.Text.Length > 0)
            {
                blpPanel.Controls.Clear();
                TworzPrzyciski(tbFiltr.Text);
            }
        }

        private void btnCzyscFiltr_Click(object sender, EventArgs e)
        {
            // Empties the box and rebuilds the full, unfiltered grid.
            tbFiltr.Text = String.Empty;
            TworzPrzyciski();
        }

        void klawiatura_eventZmianaTekstu(object sender, EventArgs e)
        {
            // Copies the keyboard's current text into the filter box as the user types.
            tbFiltr.Text = ((FrmKlawiatura)sender)._AktualnieWpisanyTekst;
        }

    }
}
